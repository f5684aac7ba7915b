namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// A wrap that is handed the component it wraps.
    /// </summary>
    public interface IInitializable<in T>
    {
        void Init(T monoBehaviour);
    }
}
