/*
 * Serializable three-float vector for project data. It converts both ways with Unity's Vector3 and
 * compares by exact component equality.
 */
using System;
using UnityEngine;

namespace Evvavo.Models.Data
{
    [Serializable]
    public class Vector3DT
    {
        /// <summary>
        /// What a zero scale component becomes, since a zero scale cannot be inverted.
        /// </summary>
        private const float MinScale = 0.0001f;

        public float x;
        public float y;
        public float z;

        public Vector3 ToVector3() => new Vector3(x, y, z);

        /// <summary>
        /// Replaces only exact zeros: (0, 2, 0) becomes (0.0001, 2, 0.0001), while negatives and
        /// tiny nonzero values are kept.
        /// </summary>
        public void SetZeroScaleValues()
        {
            x = x == 0 ? MinScale : x;
            y = y == 0 ? MinScale : y;
            z = z == 0 ? MinScale : z;
        }

        public static implicit operator Vector3(Vector3DT value) => value.ToVector3();

        public static implicit operator Vector3DT(Vector3 value) => new Vector3DT { x = value.x, y = value.y, z = value.z };

        /// <summary>
        /// Compares floats exactly, so values computed different ways may differ; GetHashCode uses
        /// the same three fields.
        /// </summary>
        public override bool Equals(object obj) => obj is Vector3DT other && x == other.x && y == other.y && z == other.z;

        public override int GetHashCode() => HashCode.Combine(x, y, z);
    }
}
