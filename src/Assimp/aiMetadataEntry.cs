using System;
using System.Runtime.InteropServices;

namespace Assimp
{
    /// <summary>
    /// One metadata value; only the integer and floating-point kinds are read.
    /// </summary>
    public struct aiMetadataEntry
    {
        private const int Int32 = 1, Float = 3, Double = 4;

        private readonly object _value;

        /// <summary>Reads a native entry: the value kind, then the pointer to the value.</summary>
        internal aiMetadataEntry(IntPtr ptr)
        {
            var data = Marshal.ReadIntPtr(ptr, IntPtr.Size);
            switch (data == IntPtr.Zero ? 0 : Marshal.ReadInt32(ptr))
            {
                case Int32: _value = Marshal.ReadInt32(data); break;
                case Float: _value = BitConverter.Int32BitsToSingle(Marshal.ReadInt32(data)); break;
                case Double: _value = (float)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(data)); break;
                default: _value = null; break;
            }
        }

        public bool TryGetIntValue(out int value)
        {
            value = _value is int i ? i : 0;
            return _value is int;
        }

        public bool TryGetFloatValue(out float value)
        {
            value = _value is float f ? f : 0f;
            return _value is float;
        }
    }
}
