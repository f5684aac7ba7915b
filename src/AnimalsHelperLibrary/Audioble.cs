using System;
using UnityEngine;

namespace AnimalsHelperLibrary
{
    /// <summary>
    /// Plays an animal's sounds on its AudioSource and tells of each call.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class Audioble : MonoBehaviour
    {
        /// <summary>
        /// One clip per AnimalSoundType, in its order; a kind without a clip stays silent.
        /// </summary>
        [SerializeField] private AudioClip[] _clips = new AudioClip[0];

        public event Action<AnimalSoundType> PlayOneShootCalled;
        public event Action<AnimalSoundType> PlayLoopedCalled;
        public event Action StopCalled;

        private AudioSource _audioSource;

        private AudioSource AudioSource => _audioSource ? _audioSource : _audioSource = GetComponent<AudioSource>();

        public void PlayOneShoot(AnimalSoundType type)
        {
            AudioSource.PlayOneShot(Clip(type));
            PlayOneShootCalled?.Invoke(type);
        }

        /// <summary>
        /// Plays the sound over and over until StopAudio.
        /// </summary>
        public void PlayLooped(AnimalSoundType type)
        {
            AudioSource.clip = Clip(type);
            AudioSource.loop = true;
            AudioSource.Play();
            PlayLoopedCalled?.Invoke(type);
        }

        public void StopAudio()
        {
            AudioSource.Stop();
            StopCalled?.Invoke();
        }

        private AudioClip Clip(AnimalSoundType type) => (int)type < _clips.Length ? _clips[(int)type] : null;
    }
}
