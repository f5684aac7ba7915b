// Stand-in of Unity's legacy Animation component: its clips by name; playback is plain.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationClip> _clips = new Dictionary<string, AnimationClip>();

        public bool playAutomatically { get; set; } = true;

        /// <summary>The default clip.</summary>
        public AnimationClip clip { get; set; }

        public void AddClip(AnimationClip clip, string newName)
        {
            _clips[newName] = clip;
        }

        public AnimationClip GetClip(string name)
        {
            return _clips.TryGetValue(name, out var clip) ? clip : null;
        }
    }
}
