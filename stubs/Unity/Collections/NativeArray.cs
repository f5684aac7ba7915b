// Stand-in of Unity's Unity.Collections.NativeArray<T>: a managed array that Dispose releases.
using System;

namespace Unity.Collections
{
    public struct NativeArray<T> : IDisposable where T : struct
    {
        private T[] _array;

        public NativeArray(T[] array, Allocator allocator)
        {
            _array = (T[])array.Clone();
        }

        public int Length => _array.Length;

        public T[] ToArray() => (T[])_array.Clone();

        public void Dispose()
        {
            _array = null;
        }
    }
}
