using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Assimp
{
    public struct aiFace
    {
        public List<int> Indices { get; }

        /// <summary>Reads a native face: the index count, then the pointer to the indices.</summary>
        internal aiFace(IntPtr ptr)
        {
            Indices = Marshalling.Copy<int>(Marshal.ReadIntPtr(ptr, IntPtr.Size), (uint)Marshal.ReadInt32(ptr));
        }
    }
}
