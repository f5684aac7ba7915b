using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Assimp
{
    public struct aiMaterial
    {
        public List<aiMaterialProperty> Properties { get; }

        /// <summary>Reads a native material: the pointer to its property pointers, then their count.</summary>
        internal aiMaterial(IntPtr ptr)
        {
            Properties = Marshalling.Read(Marshal.ReadIntPtr(ptr), (uint)Marshal.ReadInt32(ptr, IntPtr.Size), p => new aiMaterialProperty(p))
                ?? new List<aiMaterialProperty>();
        }
    }
}
