// Stand-in of Unity's legacy Animation component: its clips by name; playback is plain.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour, IEnumerable
    {
        private readonly Dictionary<string, AnimationClip> _clips = new Dictionary<string, AnimationClip>();
        private readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();
        private AnimationState _playing;

        public bool playAutomatically { get; set; } = true;

        /// <summary>The default clip.</summary>
        public AnimationClip clip { get; set; }

        public void AddClip(AnimationClip clip, string newName)
        {
            _clips[newName] = clip;
            _states[newName] = new AnimationState { clip = clip, name = newName };
        }

        public AnimationState this[string name] => _states.TryGetValue(name, out var state) ? state : null;

        /// <summary>
        /// Stays true until Stop, since this stub never advances any state's time; in Unity a
        /// non-looping clip stops playing at its end.
        /// </summary>
        public bool isPlaying => _playing != null;

        public bool Play(string animation)
        {
            _playing = this[animation] ?? _playing;
            return _playing != null && _playing.name == animation;
        }

        /// <summary>Stops playing and rewinds every state.</summary>
        public void Stop()
        {
            _playing = null;
            foreach (var state in _states.Values)
            {
                state.time = 0f;
            }
        }

        public IEnumerator GetEnumerator() => _states.Values.GetEnumerator();

        public AnimationClip GetClip(string name)
        {
            return _clips.TryGetValue(name, out var clip) ? clip : null;
        }
    }
}
