namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// Where the gizmo sits: on the object's pivot or in the centre of the selection's bounds.
    /// </summary>
    public enum PivotMode
    {
        Pivot,
        Center
    }
}
