/*
 * Runs one explosion: Play pushes every rigidbody with a collider inside the sphere, plays the
 * blast effect that matches Type and, if FirePresence is WithFire, the matching fire effect, then
 * raises Activated. Type and FirePresence are set beforehand through their setters, and
 * NetworkExplosion listens to Activated.
 */
using System.Collections.Generic;
using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7
{
    /// <summary>
    /// Pushes the rigidbodies within ExplosionRadius away, plays the effects of the chosen type
    /// (with or without fire) and raises Activated.
    /// </summary>
    public class Explosion : VarwinObject
    {
        public delegate void EventHandler();

        public event EventHandler Activated;

        public float ExplosionForce = 500f;
        public float ExplosionRadius = 5f;

        [SerializeField] private ParticleSystem _smallBlast, _mediumBlast, _bigBlast;
        [SerializeField] private ParticleSystem _smallFire, _mediumFire, _bigFire;

        public ExplosionType Type { get; private set; }
        /// <summary>
        /// WithFire is the enum's zero value, so fire plays until the logic picks WithoutFire.
        /// </summary>
        public ExplosionFirePresence FirePresence { get; private set; }

        public void SetExplosionType(ExplosionType type) => Type = type;

        public void SetFirePresence(ExplosionFirePresence value) => FirePresence = value;

        public void Play()
        {
            var center = transform.position;
            var pushed = new HashSet<Rigidbody>();
            foreach (var collider in Physics.OverlapSphere(center, ExplosionRadius))
            {
                var body = collider.attachedRigidbody;
                // A body with several colliders inside the sphere is pushed only once.
                if (body && pushed.Add(body))
                {
                    body.AddExplosionForce(ExplosionForce, center, ExplosionRadius);
                }
            }

            // Type's value indexes small, medium and big in order, so Medium picks _mediumBlast.
            PlayEffect(new[] { _smallBlast, _mediumBlast, _bigBlast }[(int)Type]);
            if (FirePresence == ExplosionFirePresence.WithFire)
            {
                PlayEffect(new[] { _smallFire, _mediumFire, _bigFire }[(int)Type]);
            }

            Activated?.Invoke();
        }

        private static void PlayEffect(ParticleSystem effect)
        {
            // Unassigned effects are skipped.
            if (effect)
            {
                effect.Play();
            }
        }
    }
}
