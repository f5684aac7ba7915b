using UnityEngine;

namespace Evvavo.Models.Data
{
    public static class TransformExtensions
    {
        /// <summary>
        /// The transform's local position, rotation (euler angles) and scale.
        /// </summary>
        public static TransformDT ToTransformDT(this Transform transform)
        {
            return new TransformDT
            {
                PositionDT = transform.localPosition,
                RotationDT = transform.localEulerAngles,
                ScaleDT = transform.localScale
            };
        }
    }
}
