using System.Runtime.InteropServices;
using UnityEngine;

namespace Assimp
{
    /// <summary>
    /// Native row-major matrix: a1..a4 is the first row, the translation is a4, b4, c4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct aiMatrix4x4
    {
        public float A1, A2, A3, A4, B1, B2, B3, B4, C1, C2, C3, C4, D1, D2, D3, D4;

        public static implicit operator Matrix4x4(aiMatrix4x4 m) => new Matrix4x4(
            new Vector4(m.A1, m.B1, m.C1, m.D1), new Vector4(m.A2, m.B2, m.C2, m.D2),
            new Vector4(m.A3, m.B3, m.C3, m.D3), new Vector4(m.A4, m.B4, m.C4, m.D4));
    }
}
