using System;
using UnityEngine;

namespace Evvavo.Models.Data
{
    /// <summary>
    /// An object's local transform as the project data keeps it. Two transforms are equal when
    /// their values are.
    /// </summary>
    [Serializable]
    public class TransformDT
    {
        public Vector3DT PositionDT = new Vector3DT();
        public Vector3DT RotationDT = new Vector3DT();
        public Vector3DT EulerAnglesDT
        {
            get => RotationDT;
            set => RotationDT = value;
        }

        public Vector3DT ScaleDT = new Vector3DT { x = 1, y = 1, z = 1 };

        /// <summary>
        /// Sets the transform's local position, rotation (euler angles) and scale.
        /// </summary>
        public void ToTransformUnity(Transform transform)
        {
            transform.localPosition = PositionDT.ToVector3();
            transform.localEulerAngles = RotationDT.ToVector3();
            transform.localScale = ScaleDT.ToVector3();
        }

        public override bool Equals(object obj) => obj is TransformDT other && Equals(PositionDT, other.PositionDT) && Equals(RotationDT, other.RotationDT) && Equals(ScaleDT, other.ScaleDT);

        public override int GetHashCode() => HashCode.Combine(PositionDT, RotationDT, ScaleDT);

        public static bool operator ==(TransformDT a, TransformDT b) => Equals(a, b);

        public static bool operator !=(TransformDT a, TransformDT b) => !Equals(a, b);
    }
}
