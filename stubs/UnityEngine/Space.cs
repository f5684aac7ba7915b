// Stand-in of Unity's Space.
namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }
}
