/*
 * Plays the clips of an Animation component one at a time. SetAnimationByIndex picks a clip from
 * Animations, clears any pause position and starts it. PlayAnimation applies the loop mode,
 * direction and speed on each start. _pausedTime holds a pause position, with -1 meaning none, so
 * PlayAnimation after PauseAnimation resumes there, while StopAnimation clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Varwin.Public;

namespace Evvavo.Types.EvvavoModel_cc40f198fdd24b7c94cac1455df48feb
{
    /// <summary>
    /// A loaded 3D model that plays the clips of its Animation one at a time: forward or reversed,
    /// once or looped, at its animation speed.
    /// </summary>
    public class EvvavoModel : VarwinObject
    {
        public enum AnimationPlayTypeOptions
        {
            Direct,
            Reverse
        }

        public enum LoopOptions
        {
            Looped,
            Once
        }

        public event Action<int> AnimationStopped;
        public event Action<int> AnimationPaused;

        [SerializeField] private Animation _animation;
        private int _index;
        private float _pausedTime = -1f;

        public AnimationPlayTypeOptions AnimationPlaybackMode { get; set; }
        public LoopOptions LoopMode { get; set; }
        public float AnimationSpeed { get; set; } = 1f;

        /// <summary>The Animation that holds the model's clips.</summary>
        public Animation Animation => _animation;

        /// <summary>The clips of Animation by index.</summary>
        public Dictionary<int, AnimationClip> Animations =>
            Animation.Cast<AnimationState>().Select((state, index) => (state.clip, index)).ToDictionary(x => x.index, x => x.clip);

        public void SetAnimationByIndex(int index)
        {
            // Animations is rebuilt from the Animation's states on every read, and an index
            // outside 0 to count minus 1 throws KeyNotFoundException.
            Animation.clip = Animations[index];
            _index = index;
            // Clearing the pause position makes the new clip start at its beginning, or at its end
            // when reversed.
            _pausedTime = -1f;
            PlayAnimation();
        }

        /// <summary>Plays the current clip from its start, or on from where it was paused.</summary>
        public void PlayAnimation()
        {
            var animation = Animation;
            var clip = animation.clip;
            if (!clip)
            {
                return;
            }

            var reverse = AnimationPlaybackMode == AnimationPlayTypeOptions.Reverse;
            animation.Play(clip.name);
            var state = animation[clip.name];
            state.wrapMode = LoopMode == LoopOptions.Looped ? WrapMode.Loop : WrapMode.Once;
            state.speed = reverse ? -AnimationSpeed : AnimationSpeed;
            // A saved pause position wins; otherwise a reversed 2 s clip starts at 2 and its
            // negative speed runs it back toward 0.
            state.time = _pausedTime >= 0f ? _pausedTime : reverse ? clip.length : 0f;
            _pausedTime = -1f;
        }

        public void PauseAnimation()
        {
            var animation = Animation;
            if (!animation.isPlaying)
            {
                return;
            }

            // The time is read before Stop, because stopping rewinds the state.
            _pausedTime = animation[animation.clip.name].time;
            animation.Stop();
            AnimationPaused?.Invoke(_index);
        }

        public void StopAnimation()
        {
            var animation = Animation;
            // A paused clip is no longer playing, so its saved position lets Stop still clear it
            // and raise AnimationStopped.
            if (!animation.isPlaying && _pausedTime < 0f)
            {
                return;
            }

            _pausedTime = -1f;
            animation.Stop();
            AnimationStopped?.Invoke(_index);
        }
    }
}
