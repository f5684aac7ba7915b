using System.Runtime.InteropServices;
using UnityEngine;

namespace Assimp
{
    /// <summary>
    /// Native quaternion; w comes first in memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct aiQuaternion
    {
        public float W, X, Y, Z;

        public static implicit operator Quaternion(aiQuaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
    }
}
