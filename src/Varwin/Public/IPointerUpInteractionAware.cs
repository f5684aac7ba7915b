namespace Varwin.Public
{
    /// <summary>
    /// Told by the platform's pointer when it is released after a press on the object.
    /// </summary>
    public interface IPointerUpInteractionAware
    {
        void OnPointerUp(PointerInteractionContext context);
    }
}
