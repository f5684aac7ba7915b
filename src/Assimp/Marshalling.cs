using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Assimp
{
    /// <summary>
    /// Reads native memory into the managed views. An empty native array reads as null.
    /// </summary>
    public static unsafe class Marshalling
    {
        public static T? GetValue<T>(IntPtr ptr) where T : struct
        {
            if (ptr == IntPtr.Zero)
                return null;

            if (typeof(T) == typeof(aiScene))
                return (T)(object)new aiScene(ptr);

            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), Marshal.ReadInt32(ptr)) : Marshal.PtrToStructure<T>(ptr);
        }

        /// <summary>Copies an array of plain native values.</summary>
        internal static List<T> Copy<T>(IntPtr array, uint count) where T : unmanaged
        {
            return array == IntPtr.Zero || count == 0 ? null : new List<T>(new ReadOnlySpan<T>((void*)array, (int)count).ToArray());
        }

        /// <summary>Reads an array of pointers (stride 0) or of inline structs of the given stride.</summary>
        internal static List<T> Read<T>(IntPtr array, uint count, Func<IntPtr, T> read, int stride = 0)
        {
            if (array == IntPtr.Zero || count == 0)
                return null;

            var list = new List<T>((int)count);
            for (int i = 0; i < count; i++)
            {
                list.Add(read(stride == 0 ? ((IntPtr*)array)[i] : array + i * stride));
            }

            return list;
        }
    }
}
