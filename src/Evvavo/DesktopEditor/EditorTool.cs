namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// The editor's tools. Eye, EyeAlt, HandMMB and Magnify are temporary: they are held while a
    /// key or mouse button is, then the previous tool comes back.
    /// </summary>
    public enum EditorTool
    {
        None,
        Default,
        Selection,
        Hand,
        HandMMB,
        Eye,
        EyeAlt,
        Magnify,
        Move,
        Rotate,
        Scale,
        ObjectPlacing
    }
}
