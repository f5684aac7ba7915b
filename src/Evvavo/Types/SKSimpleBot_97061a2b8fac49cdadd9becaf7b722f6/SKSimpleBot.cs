using UnityEngine;
using Varwin.Public;

namespace Evvavo.Types.SKSimpleBot_97061a2b8fac49cdadd9becaf7b722f6
{
    /// <summary>
    /// Drives Forward units along its forward at MovementSpeed, then turns Rotation degrees at
    /// RotationSpeed; with IsCircuit set it repeats that leg, going round a circuit (Forward 2 and
    /// Rotation 90 drive a square). Negative values drive backwards and turn left.
    /// </summary>
    public class SKSimpleBot : VarwinObject
    {
        public float Rotation;
        public float Forward;
        public float MovementSpeed = 1f;
        public float RotationSpeed = 90f;
        public bool IsCircuit;

        private float _moved;
        private float _turned;

        private void Update()
        {
            var deltaTime = Time.deltaTime;
            if (_moved < Mathf.Abs(Forward))
            {
                var step = Mathf.Min(MovementSpeed * deltaTime, Mathf.Abs(Forward) - _moved);
                transform.position += transform.forward * (step * Mathf.Sign(Forward));
                _moved += step;
            }
            else if (_turned < Mathf.Abs(Rotation))
            {
                var step = Mathf.Min(RotationSpeed * deltaTime, Mathf.Abs(Rotation) - _turned);
                transform.localRotation *= Quaternion.Euler(0f, step * Mathf.Sign(Rotation), 0f);
                _turned += step;
            }
            else if (IsCircuit)
            {
                _moved = 0f;
                _turned = 0f;
            }
        }
    }
}
