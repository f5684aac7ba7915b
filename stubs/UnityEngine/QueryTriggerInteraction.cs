// Stand-in of Unity's QueryTriggerInteraction: whether queries report trigger colliders.
namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal,
        Ignore,
        Collide
    }
}
