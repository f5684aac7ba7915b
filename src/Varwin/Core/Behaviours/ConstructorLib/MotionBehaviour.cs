using System;
using System.Collections;
using UnityEngine;

namespace Varwin.Core.Behaviours.ConstructorLib
{
    /// <summary>
    /// Moves the object, frame by frame: at a steady speed along an axis until stopped, or to a
    /// target (coroutine members, which end on arrival or when the movement is stopped).
    /// </summary>
    public class MotionBehaviour : VarwinBehaviour
    {
        public enum Axis
        {
            X,
            Y,
            Z,
            Forward,
            x = X
        }

        /// <summary>Raised at each waypoint that a path movement reaches.</summary>
        public event Action<int, object, Wrapper> OnPathTargetedMovementFinished;

        private Vector3 _velocity;
        private int _movement;
        private int _steppedFrame = -1;

        public Vector3 Position => transform.position;

        public float PositionX => transform.position.x;

        public float PositionZ => transform.position.z;

        public void SetPosition(Vector3 position) => transform.position = position;

        public void TeleportTo(object target) => transform.position = TransformOf(target).position;

        /// <summary>Takes this frame's step at once, so a stop later in the same frame still leaves it.</summary>
        public void MoveByAxisWithSpeed(Axis axis, float speed)
        {
            _velocity = Direction(axis) * speed;
            Update();
        }

        public void StopAnyMovement()
        {
            _velocity = Vector3.zero;
            _movement++;
        }

        public IEnumerator MoveToObjectAtSpeed(object target, float speed) => MoveTo(() => TransformOf(target).position, speed);

        public IEnumerator MoveToCoordinatesAtSpeed(Vector3 position, float speed) => MoveTo(() => position, speed);

        /// <summary>Moves by distance along the axis, backwards when speed is negative.</summary>
        public IEnumerator MoveByAxisAtDistance(Axis axis, float distance, float speed)
        {
            Vector3 end = transform.position + Direction(axis) * distance * Math.Sign(speed);
            return MoveTo(() => end, Math.Abs(speed));
        }

        public IEnumerator MoveByAxisByTime(Axis axis, float distance, float time) => MoveByAxisAtDistance(axis, distance, Math.Abs(distance) / time);

        public IEnumerator MoveAlongPath(IList waypoints, float speed)
        {
            for (int i = 0; i < waypoints.Count; i++)
            {
                object waypoint = waypoints[i];
                int movement = _movement;
                IEnumerator move = MoveTo(() => TransformOf(waypoint).position, speed);
                while (move.MoveNext())
                {
                    yield return null;
                }

                if (movement != _movement)
                {
                    yield break;
                }

                OnPathTargetedMovementFinished?.Invoke(i, waypoint, Wrapper);
            }
        }

        private IEnumerator MoveTo(Func<Vector3> end, float speed)
        {
            int movement = _movement;
            while (movement == _movement && transform.position != end())
            {
                transform.position = Vector3.MoveTowards(transform.position, end(), speed * Time.deltaTime);
                yield return null;
            }
        }

        private Vector3 Direction(Axis axis) => axis switch
        {
            Axis.X => Vector3.right,
            Axis.Y => Vector3.up,
            Axis.Z => Vector3.forward,
            _ => transform.forward
        };

        /// <summary>One step a frame, whether the frame's Update or a start took it.</summary>
        private void Update()
        {
            if (_velocity != Vector3.zero && _steppedFrame != Time.frameCount)
            {
                transform.position += _velocity * Time.deltaTime;
                _steppedFrame = Time.frameCount;
            }
        }
    }
}
