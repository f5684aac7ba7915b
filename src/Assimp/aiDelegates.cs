using System;
using System.Runtime.InteropServices;

namespace Assimp
{
    public static class aiDelegates
    {
        /// <summary>
        /// Cdecl signature for native log callbacks; user receives the stream's User pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void aiLogStreamCallback(IntPtr message, IntPtr user);
    }
}
