/*
 * Exposes the particle system's emission rate, looping and start color as properties, along with
 * Play and Stop, which raise PlayCalled and StopCalled after the particle system call.
 */
using System;
using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.Sparks_d244709673014cc599addf1eeb600025
{
    /// <summary>A spray of sparks: its settings are those of its particle system.</summary>
    public class Sparks : VarwinObject
    {
        [SerializeField] private ParticleSystem _particleSystem;

        public event Action PlayCalled;
        public event Action StopCalled;

        public float EmissionRate
        {
            get => _particleSystem.emission.rateOverTime.constant;
            set
            {
                // Module structs are handles to the particle system, so writing to the local copy
                // changes the system itself.
                var emission = _particleSystem.emission;
                // The float becomes a constant rate curve; the getter reads that constant back.
                emission.rateOverTime = value;
            }
        }

        public bool IsLooping
        {
            get => _particleSystem.main.loop;
            set
            {
                var main = _particleSystem.main;
                main.loop = value;
            }
        }

        public Color ColorTint
        {
            get => _particleSystem.main.startColor.color;
            set
            {
                var main = _particleSystem.main;
                main.startColor = value;
            }
        }

        public void Play()
        {
            _particleSystem.Play();
            PlayCalled?.Invoke();
        }

        public void Stop()
        {
            _particleSystem.Stop();
            StopCalled?.Invoke();
        }
    }
}
