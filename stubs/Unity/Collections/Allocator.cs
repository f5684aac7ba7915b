// Stand-in of Unity's Unity.Collections.Allocator.
namespace Unity.Collections
{
    public enum Allocator
    {
        Invalid,
        None,
        Temp,
        TempJob,
        Persistent,
    }
}
