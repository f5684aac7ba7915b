namespace Evvavo.Types
{
    /// <summary>
    /// A video resource property type.
    /// </summary>
    public class EvvavoVideoClip
    {
    }
}
