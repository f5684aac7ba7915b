namespace Varwin.Public
{
    /// <summary>
    /// Told by the platform's pointer when it leaves the object.
    /// </summary>
    public interface IPointerOutInteractionAware
    {
        void OnPointerOut(PointerInteractionContext context);
    }
}
