/*
 * Three horizontal alignments with default values Left 0, Center 1, Right 2.
 */
namespace Evvavo.Types.FPSCounter_696b874cfb4c49a5a21cede04ada330c
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }
}
