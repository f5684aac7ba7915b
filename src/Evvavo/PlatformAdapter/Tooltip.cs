namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// An object's tooltip as the input adapter gives it.
    /// </summary>
    public abstract class Tooltip
    {
    }
}
