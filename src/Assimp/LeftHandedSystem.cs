using UnityEngine;

namespace Assimp
{
    /// <summary>
    /// Converts the importer's right-handed values into the engine's left-handed space by mirroring
    /// the X axis; the import flags flip the face winding to match.
    /// </summary>
    public static class LeftHandedSystem
    {
        public static Vector3 GetVector3(Vector3 vector)
        {
            return new Vector3(-vector.x, vector.y, vector.z);
        }

        public static Quaternion GetQuaternion(Quaternion rotation)
        {
            return new Quaternion(rotation.x, -rotation.y, -rotation.z, rotation.w);
        }

        /// <summary>Returns S * matrix * S with S the X mirror.</summary>
        public static Matrix4x4 GetMatrix(Matrix4x4 matrix)
        {
            matrix.m01 = -matrix.m01;
            matrix.m02 = -matrix.m02;
            matrix.m03 = -matrix.m03;
            matrix.m10 = -matrix.m10;
            matrix.m20 = -matrix.m20;
            matrix.m30 = -matrix.m30;
            return matrix;
        }
    }
}
