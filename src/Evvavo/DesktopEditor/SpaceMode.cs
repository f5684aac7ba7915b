namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// Whether the gizmo's axes follow the object (local) or the world.
    /// </summary>
    public enum SpaceMode
    {
        Locale,
        World
    }
}
