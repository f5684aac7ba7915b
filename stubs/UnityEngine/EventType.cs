// Stand-in of Unity's IMGUI EventType (the types the code reads, with Unity's values).
namespace UnityEngine
{
    public enum EventType
    {
        KeyDown = 4,
        KeyUp = 5
    }
}
