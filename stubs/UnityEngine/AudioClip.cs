// Stand-in of Unity's AudioClip: a sound asset.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
