using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Assimp
{
    /// <summary>
    /// Native string: byte length and up to 1024 bytes of UTF-8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct aiString
    {
        public uint Length;
        public fixed byte Data[1024];

        public override string ToString()
        {
            fixed (byte* data = Data)
            {
                return Encoding.UTF8.GetString(data, (int)Math.Min(Length, 1024u));
            }
        }
    }
}
