// Stand-in of Unity's AnimationState: the playback settings of one clip of an Animation.
namespace UnityEngine
{
    public class AnimationState
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
    }
}
