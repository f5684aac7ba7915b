/*
 * The three axes, one per vector component input.
 */
namespace Evvavo.DesktopEditor.UI
{
    public enum VectorAxis
    {
        X,
        Y,
        Z
    }
}
