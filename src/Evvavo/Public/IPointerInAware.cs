namespace Evvavo.Public
{
    /// <summary>
    /// Told by the platform's pointer when it comes onto the object.
    /// </summary>
    public interface IPointerInAware
    {
        void OnPointerIn();
    }
}
