/*
 * Wraps an AudioSource to play, pause, stop and seek a sound. A private flag marks a pause made
 * through Pause, so that the next PlaySound resumes instead of restarting. Stop clears that flag.
 */
using System.Collections;
using UnityEngine;
using Varwin.Public;

namespace Evvavo.Types.EvvavoAudio_5224d1b14af24efa86f01b8fcc1065c3
{
    /// <summary>Plays its sound on its AudioSource, once or looped, at its volume and speed.</summary>
    public class EvvavoAudio : VarwinObject
    {
        public enum SetLoopedOptions
        {
            Looped,
            NotLooped
        }

        [SerializeField] private AudioSource _audioSource;

        private bool _isPaused;

        public SetLoopedOptions SetLoopedOption
        {
            get => _audioSource.loop ? SetLoopedOptions.Looped : SetLoopedOptions.NotLooped;
            set => _audioSource.loop = value == SetLoopedOptions.Looped;
        }

        public float Volume { get => _audioSource.volume; set => _audioSource.volume = value; }

        public float Speed { get => _audioSource.pitch; set => _audioSource.pitch = value; }

        public bool IsMuted { get => _audioSource.mute; set => _audioSource.mute = value; }

        public double CurrentTime => _audioSource.time;

        public bool IsPlaying() => _audioSource.isPlaying;

        public bool IsPaused() => _isPaused;

        /// <summary>Plays from the start, or on from a pause, and ends when the sound stops.</summary>
        public IEnumerator PlaySound()
        {
            // It resumes only after a pause made through Pause; in every other case, playback
            // starts from the beginning.
            if (_isPaused)
            {
                _audioSource.UnPause();
            }
            else
            {
                _audioSource.Play();
            }

            _isPaused = false;
            // The coroutine ends as soon as the source stops playing, and a Pause also ends it,
            // because a paused source is not playing.
            while (_audioSource.isPlaying)
            {
                yield return null;
            }
        }

        public void Pause()
        {
            // Pausing a source that is not playing does nothing, so the next PlaySound starts from
            // the beginning.
            if (_audioSource.isPlaying)
            {
                _audioSource.Pause();
                _isPaused = true;
            }
        }

        public void Stop()
        {
            _audioSource.Stop();
            _isPaused = false;
        }

        /// <summary>
        /// Sets the playback position in seconds.
        /// </summary>
        public void Seek(float time) => _audioSource.time = time;
    }
}
