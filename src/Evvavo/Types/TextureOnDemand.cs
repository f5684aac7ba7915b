namespace Evvavo.Types
{
    /// <summary>
    /// A resource property type whose resource the object loads itself when it needs it.
    /// </summary>
    public class TextureOnDemand
    {
    }
}
