namespace Evvavo.Public
{
    /// <summary>
    /// Told by the platform's pointer when it clicks the object.
    /// </summary>
    public interface IPointerClickAware
    {
        void OnPointerClick();
    }
}
