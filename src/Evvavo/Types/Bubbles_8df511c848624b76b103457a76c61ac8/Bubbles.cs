/*
 * Exposes a particle system's emission rate, shape radius, start size, lifetime and colour as the
 * object's properties. Each property reads from the system or writes to it directly, so nothing is
 * stored in the object.
 */
using UnityEngine;
using Varwin.Public;

namespace Evvavo.Types.Bubbles_8df511c848624b76b103457a76c61ac8
{
    /// <summary>Soap bubbles: its settings are those of its particle system.</summary>
    public class Bubbles : VarwinObject
    {
        [SerializeField] private ParticleSystem _particleSystem;

        /// <summary>Bubbles emitted per second.</summary>
        public float ParticlesAmount
        {
            // Setting a float makes the rate constant, and the getter reads only that constant
            // value.
            get => _particleSystem.emission.rateOverTime.constant;
            set
            {
                // Unity's module structs act as views onto the particle system, so assigning
                // through this local copy changes the system itself.
                var emission = _particleSystem.emission;
                emission.rateOverTime = value;
            }
        }

        public float EmissionRadius
        {
            get => _particleSystem.shape.radius;
            set
            {
                var shape = _particleSystem.shape;
                shape.radius = value;
            }
        }

        public float StartSize
        {
            get => _particleSystem.main.startSize.constant;
            set
            {
                var main = _particleSystem.main;
                main.startSize = value;
            }
        }

        public float ParticlesLifetime
        {
            get => _particleSystem.main.startLifetime.constant;
            set
            {
                var main = _particleSystem.main;
                main.startLifetime = value;
            }
        }

        public Color Color
        {
            // The getter reads the single colour of the start colour, which is what the setter
            // assigns.
            get => _particleSystem.main.startColor.color;
            set
            {
                var main = _particleSystem.main;
                main.startColor = value;
            }
        }
    }
}
