using System.Runtime.InteropServices;
using UnityEngine;

namespace Assimp
{
    /// <summary>
    /// Float RGBA laid out like the native colour, so colour arrays copy straight from native
    /// memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct aiColor4D
    {
        public float R, G, B, A;

        public static implicit operator Color(aiColor4D c) => new Color(c.R, c.G, c.B, c.A);
    }
}
