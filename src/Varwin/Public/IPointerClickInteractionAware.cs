namespace Varwin.Public
{
    /// <summary>
    /// Told by the platform's pointer when it clicks the object.
    /// </summary>
    public interface IPointerClickInteractionAware
    {
        void OnPointerClick(PointerInteractionContext context);
    }
}
