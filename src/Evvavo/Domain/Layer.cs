namespace Evvavo.Domain
{
    /// <summary>
    /// The engine layers the platform uses. An object being placed is on the engine's "Ignore
    /// Raycast" layer, so the placing ray passes it.
    /// </summary>
    public enum Layer
    {
        PlacingObject = 2
    }
}
