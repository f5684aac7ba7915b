namespace Evvavo.Public
{
    /// <summary>
    /// Told by the platform's pointer when it leaves the object.
    /// </summary>
    public interface IPointerOutAware
    {
        void OnPointerOut();
    }
}
