using System.Runtime.InteropServices;
using UnityEngine;

namespace Assimp
{
    /// <summary>
    /// Three floats laid out like the native vector, so arrays copy directly and convert to Vector3
    /// without any axis change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct aiVector3D
    {
        public float X, Y, Z;

        public static implicit operator Vector3(aiVector3D v) => new Vector3(v.X, v.Y, v.Z);
    }
}
