/*
 * Wraps a Unity VideoPlayer. Each setter stores its value in a field and pushes it to the player.
 * Each command does its work first and then raises its event, so a listener sees the player
 * already changed. Length and Seek's clamp depend on the player being prepared.
 */
using System;
using UnityEngine;
using UnityEngine.Video;

namespace Evvavo.Video
{
    /// <summary>
    /// The platform's video player: the screen's scale, playback speed, volume, mute and loop, and the commands
    /// (Load, Unload, Play, Pause, Stop, Seek) that raise their Called events; the *Action methods and LoadVideo,
    /// UnloadVideo act without raising them.
    /// </summary>
    [RequireComponent(typeof(VideoPlayer))]
    public class EvvavoVideoBase : MonoBehaviour
    {
        public enum LoopBehaviourOptions
        {
            Looped,
            Once
        }

        public event Action LoadCalled;
        public event Action UnloadCalled;
        public event Action PlayCalled;
        public event Action PauseCalled;
        public event Action StopCalled;
        /// <summary>
        /// Receives the requested time, not the clamped one.
        /// </summary>
        public event Action<double> SeekCalled;

        /// <summary>
        /// The video file.
        /// </summary>
        public string Url { get; set; }

        private VideoPlayer _player;
        /// <summary>
        /// Captured in Awake; ScaleSetter multiplies it, so a base of (2, 2, 1) with 1.5 gives (3,
        /// 3, 1.5). Before Awake it is (1, 1, 1).
        /// </summary>
        private Vector3 _baseScale = Vector3.one;
        private float _scale = 1f;
        private float _speed = 1f;
        private float _volume = 1f;
        private bool _isMuted;
        private LoopBehaviourOptions _loopBehaviour = LoopBehaviourOptions.Looped;

        /// <summary>
        /// Fetched on first use, and fetched again if the cached player was destroyed.
        /// </summary>
        private VideoPlayer Player => _player ? _player : _player = GetComponent<VideoPlayer>();

        public float Scale => _scale;
        public float Speed => _speed;
        public float Volume => _volume;

        public float ScaleSetter
        {
            set
            {
                _scale = value;
                transform.localScale = _baseScale * value;
            }
        }

        public float SpeedSetter
        {
            set => Player.playbackSpeed = _speed = value;
        }

        public float VolumeSetter
        {
            // Clamped to 0..1 before storing, so 1.4 stores and applies 1; only audio track 0 is
            // set.
            set => Player.SetDirectAudioVolume(0, _volume = Mathf.Clamp01(value));
        }

        public bool IsMuted
        {
            get => _isMuted;
            set => Player.SetDirectAudioMute(0, _isMuted = value);
        }

        public LoopBehaviourOptions SetLoopBehaviour
        {
            get => _loopBehaviour;
            // Stores the option; isLooping is true only for Looped.
            set => Player.isLooping = (_loopBehaviour = value) == LoopBehaviourOptions.Looped;
        }

        public bool MediaOpened => Player.isPrepared;
        /// <summary>
        /// Stays 0 until preparation, which runs asynchronously after Prepare, finishes.
        /// </summary>
        public double Length => MediaOpened ? Player.length : 0d;
        public double CurrentTime => Player.time;

        public float SeekTime
        {
            set => Seek(value);
        }

        /// <summary>
        /// Pushes the stored speed, volume, mute and loop into the player; scale is only recorded,
        /// not reapplied.
        /// </summary>
        private void Awake()
        {
            _baseScale = transform.localScale;
            SpeedSetter = _speed;
            VolumeSetter = _volume;
            IsMuted = _isMuted;
            SetLoopBehaviour = _loopBehaviour;
        }

        public void Load()
        {
            LoadVideo();
            LoadCalled?.Invoke();
        }

        public void Unload()
        {
            UnloadVideo();
            UnloadCalled?.Invoke();
        }

        public void Play()
        {
            PlayAction();
            PlayCalled?.Invoke();
        }

        public void Pause()
        {
            PauseAction();
            PauseCalled?.Invoke();
        }

        public void Stop()
        {
            StopAction();
            StopCalled?.Invoke();
        }

        /// <summary>
        /// Moves playback to the given second, kept within the video.
        /// </summary>
        public void Seek(double time)
        {
            // Before preparation Length is 0, so every time clamps to 0. For a 120 s video, 130
            // becomes 120 and -5 becomes 0.
            Player.time = Math.Clamp(time, 0d, Length);
            SeekCalled?.Invoke(time);
        }

        public void LoadVideo()
        {
            Player.url = Url;
            Player.Prepare();
        }

        public void UnloadVideo()
        {
            Player.Stop();
            Player.url = null;
        }

        public void PlayAction()
        {
            if (!MediaOpened)
            {
                // Loads from Url when not prepared, so Play works without an earlier Load.
                LoadVideo();
            }

            Player.Play();
        }

        public void PauseAction()
        {
            Player.Pause();
        }

        /// <summary>
        /// Stops playback and rewinds; the video stays open.
        /// </summary>
        public void StopAction()
        {
            // MediaOpened stays true afterwards, so the next PlayAction plays from 0 without
            // reloading.
            Player.Pause();
            Player.time = 0d;
        }
    }
}
