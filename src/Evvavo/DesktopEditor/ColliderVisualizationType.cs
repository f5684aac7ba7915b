namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// How the objects' colliders are shown.
    /// </summary>
    public enum ColliderVisualizationType
    {
        None,
        Edges,
        Solid
    }
}
