namespace Varwin.Public
{
    /// <summary>
    /// Told by the platform's pointer when it comes onto the object.
    /// </summary>
    public interface IPointerInInteractionAware
    {
        void OnPointerIn(PointerInteractionContext context);
    }
}
