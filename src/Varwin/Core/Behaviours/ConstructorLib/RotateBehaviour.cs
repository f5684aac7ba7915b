/*
 * Turns the object in two ways. Update applies a steady spin and, independently, an orbit about
 * another object's transform each frame; both are kept in fields until StopAnyRotation clears
 * them. The coroutine members instead turn step by step toward a target or for a set time, and end
 * on their own. StopAnyRotation also bumps a counter that each TurnTo loop compares with the value
 * it started with, so stopping ends those turns too. Speeds are in degrees per second, scaled by
 * the frame time.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Varwin.Core.Behaviours.ConstructorLib
{
    /// <summary>
    /// Turns the object, frame by frame: spinning or orbiting another object at a steady speed
    /// until stopped, or turning to a target (coroutine members).
    /// </summary>
    public class RotateBehaviour : VarwinBehaviour
    {
        public enum Axis
        {
            X,
            Y,
            Z,
            Right
        }

        public enum RotationToObjectAroundAxis
        {
            Y,
            Z,
            Yaw = Y
        }

        private Axis _spinAxis;
        private float _spinSpeed;
        private Transform _orbitCenter;
        private Axis _orbitAxis;
        private float _orbitSpeed;
        /// <summary>
        /// Counts stops; a TurnTo loop ends as soon as this differs from the value it read when it
        /// started.
        /// </summary>
        private int _rotation;

        public void RotateAroundAxisWithSpeed(Axis axis, float speed)
        {
            _spinAxis = axis;
            _spinSpeed = speed;
        }

        public void RotateAroundAnotherObjectAxisWithSpeed(Axis axis, object center, float speed)
        {
            _orbitCenter = TransformOf(center);
            _orbitAxis = axis;
            _orbitSpeed = speed;
        }

        public void StopAnyRotation()
        {
            _spinSpeed = 0;
            _orbitCenter = null;
            _rotation++;
        }

        public IEnumerator RotateAroundAxisForDurationWithSpeed(Axis axis, float duration, float speed)
        {
            for (float time = 0; time < duration; time += Time.deltaTime)
            {
                // The last frame's step is cut to the time left, so the total angle is speed times
                // duration: duration 1 and speed 90 with 0.4 s frames turn 36, then 36, then 18
                // degrees.
                Turn(axis, speed * Mathf.Min(Time.deltaTime, duration - time));
                yield return null;
            }
        }

        public void SetRotation(Vector3 eulerAngles) => transform.rotation = Quaternion.Euler(eulerAngles);

        public void RotateAsObject(object target) => transform.rotation = TransformOf(target).rotation;

        public void RotateToObjectAtAxis(object target, RotationToObjectAroundAxis axis) => transform.rotation = Facing(target, axis);

        public IEnumerator LookAtObjectWithSpeed(object target, float speed) =>
            TurnTo(() => Quaternion.LookRotation(TransformOf(target).position - transform.position), speed);

        public IEnumerator LookAtObjectWithSpeedAtAxis(object target, float speed, RotationToObjectAroundAxis axis) => TurnTo(() => Facing(target, axis), speed);

        public IEnumerator RotateToVectorWithSpeed(Vector3 eulerAngles, float speed) => TurnTo(() => Quaternion.Euler(eulerAngles), speed);

        /// <summary>The rotation that turns the object about one axis toward the target.</summary>
        private Quaternion Facing(object target, RotationToObjectAroundAxis axis)
        {
            Vector3 to = TransformOf(target).position - transform.position;
            Vector3 angles = transform.eulerAngles;
            // Y sets only the yaw, from Atan2(x, z) of the offset, so a target offset by (1, 0, 1)
            // gives 45 degrees. Z sets only the roll, from Atan2(y, x). The other two angles stay
            // as they are.
            return axis == RotationToObjectAroundAxis.Y
                ? Quaternion.Euler(angles.x, Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg, angles.z)
                : Quaternion.Euler(angles.x, angles.y, Mathf.Atan2(to.y, to.x) * Mathf.Rad2Deg);
        }

        private IEnumerator TurnTo(Func<Quaternion> end, float speed)
        {
            int rotation = _rotation;
            // The target rotation is recomputed each frame, so a moving target is followed; the
            // loop stops once the rotation is within 0.01 degrees of it.
            while (rotation == _rotation && Quaternion.Angle(transform.rotation, end()) > 0.01f)
            {
                transform.rotation = Quaternion.RotateTowards(transform.rotation, end(), speed * Time.deltaTime);
                yield return null;
            }
        }

        /// <summary>
        /// Right reads the object's own right axis at each call, so it follows the object as it
        /// turns; X, Y and Z are world axes.
        /// </summary>
        private Vector3 Direction(Axis axis) => axis switch
        {
            Axis.X => Vector3.right,
            Axis.Y => Vector3.up,
            Axis.Z => Vector3.forward,
            _ => transform.right
        };

        /// <summary>
        /// The step is multiplied in front of the current rotation, so it turns about the axis in
        /// world space.
        /// </summary>
        private void Turn(Axis axis, float angle) => transform.rotation = Quaternion.AngleAxis(angle, Direction(axis)) * transform.rotation;

        private void Update()
        {
            if (_spinSpeed != 0)
            {
                Turn(_spinAxis, _spinSpeed * Time.deltaTime);
            }

            if (_orbitCenter)
            {
                // Rotating the centre-to-object offset and the rotation by the same step carries
                // the object around the centre while it keeps the same side toward it. The bool
                // test above stops the orbit once the centre is destroyed.
                Quaternion step = Quaternion.AngleAxis(_orbitSpeed * Time.deltaTime, Direction(_orbitAxis));
                transform.position = _orbitCenter.position + step * (transform.position - _orbitCenter.position);
                transform.rotation = step * transform.rotation;
            }
        }
    }
}
