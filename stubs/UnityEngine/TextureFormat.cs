// Stand-in of Unity's TextureFormat (the formats the code names, with Unity's numbers).
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32 = 4,
        BGRA32 = 14
    }
}
