/*
 * Spins its transform each frame around Axis at Speed degrees per second. Because the rotation is
 * multiplied on the right, the axis is taken in local space.
 */
using UnityEngine;

namespace Evvavo
{
    public class RotationController : MonoBehaviour
    {
        public Vector3 Axis;
        public float Speed;

        private void Update() => transform.rotation *= Quaternion.AngleAxis(Speed * Time.deltaTime, Axis);
    }
}
