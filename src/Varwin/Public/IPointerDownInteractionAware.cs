namespace Varwin.Public
{
    /// <summary>
    /// Told by the platform's pointer when it is pressed on the object.
    /// </summary>
    public interface IPointerDownInteractionAware
    {
        void OnPointerDown(PointerInteractionContext context);
    }
}
