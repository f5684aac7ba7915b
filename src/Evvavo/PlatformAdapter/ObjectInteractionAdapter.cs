namespace Evvavo.PlatformAdapter
{
    /// <summary>The objects' side of the interaction with the input devices.</summary>
    public class ObjectInteractionAdapter
    {
        public readonly InteractObjectProvider Object = new InteractObjectProvider();
    }
}
