namespace Evvavo.Domain
{
    /// <summary>
    /// The engine's mouse button numbers.
    /// </summary>
    public enum MouseButton
    {
        LeftMouse = 0
    }
}
