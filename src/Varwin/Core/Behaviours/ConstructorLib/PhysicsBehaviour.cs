/*
 * Lets the logic switch the object's gravity, kinematic state and obstacle role, and push or halt
 * it. Every call except the obstacle switch goes through the Body property, which adds a Rigidbody
 * when the object has none, so the first such call gives the object physics.
 */
using UnityEngine;

namespace Varwin.Core.Behaviours.ConstructorLib
{
    /// <summary>The object's physics as the logic sets it: gravity, kinematic, obstacle, forces.</summary>
    public class PhysicsBehaviour : VarwinBehaviour
    {
        public enum Gravity
        {
            Enabled,
            Disabled
        }

        public enum Kinematic
        {
            Enabled,
            Disabled
        }

        public enum Obstacle
        {
            Enabled,
            Disabled
        }

        public enum Relativeness
        {
            Self
        }

        public Gravity GravitySetter
        {
            set => Body.useGravity = value == Gravity.Enabled;
        }

        public Kinematic KinematicSetter
        {
            set => Body.isKinematic = value == Kinematic.Enabled;
        }

        /// <summary>An object that is no obstacle lets others pass through it.</summary>
        public Obstacle ObstacleSetter
        {
            set
            {
                foreach (Collider collider in GetComponentsInChildren<Collider>())
                {
                    // A trigger collider still reports touches but blocks nothing, so Disabled
                    // turns every child collider into a trigger and Enabled makes them solid
                    // again.
                    collider.isTrigger = value == Obstacle.Disabled;
                }
            }
        }

        /// <summary>
        /// The direction is taken in the object's own frame and normalized, so only its heading
        /// counts: direction (0, 0, 2) with force 5 gives an impulse of 5 along the object's
        /// forward axis.
        /// </summary>
        public void ApplyForceInDirectionRelativeTo(float force, Vector3 direction, Relativeness relativeness) =>
            Body.AddForce(transform.rotation * direction.normalized * force, ForceMode.Impulse);

        public void StopAnyForce()
        {
            Body.velocity = Vector3.zero;
            Body.angularVelocity = Vector3.zero;
        }

        /// <summary>
        /// Unity's bool test on the found component skips a destroyed Rigidbody, and a new one is
        /// added in its place.
        /// </summary>
        private Rigidbody Body => GetComponent<Rigidbody>() is Rigidbody body && body ? body : gameObject.AddComponent<Rigidbody>();
    }
}
