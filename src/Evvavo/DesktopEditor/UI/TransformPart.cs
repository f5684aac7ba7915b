/*
 * The part of a transform that an inspector field edits.
 */
namespace Evvavo.DesktopEditor.UI
{
    public enum TransformPart
    {
        Position,
        Rotation,
        Scale
    }
}
