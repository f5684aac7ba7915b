// Stand-in of Unity's UnityEngine.Rendering.IndexFormat.
namespace UnityEngine.Rendering
{
    public enum IndexFormat
    {
        UInt16,
        UInt32,
    }
}
