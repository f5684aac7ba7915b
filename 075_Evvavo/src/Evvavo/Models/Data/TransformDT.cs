using System;
using UnityEngine;

namespace Evvavo.Models.Data
{
    /// <summary>
    /// An object's local transform as the project data keeps it.
    /// </summary>
    [Serializable]
    public class TransformDT
    {
        public Vector3DT PositionDT = new Vector3DT();
        public Vector3DT RotationDT = new Vector3DT();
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
    }
}
