// Stand-in of Unity's AudioSource: keeps the playback state; no sound is output.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public float time { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            time = 0f;
            isPlaying = true;
        }

        public void Pause() => isPlaying = false;

        public void UnPause() => isPlaying = true;

        public void Stop()
        {
            time = 0f;
            isPlaying = false;
        }

        /// <summary>
        /// Does nothing here; Unity plays the clip once over the current one.
        /// </summary>
        public void PlayOneShot(AudioClip audioClip)
        {
        }
    }
}
