using System;
using System.Runtime.InteropServices;

namespace Assimp
{
    /// <summary>
    /// Native log stream: the callback function pointer and the user pointer handed back to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct aiLogStream
    {
        public IntPtr Callback;
        public IntPtr User;
    }
}
