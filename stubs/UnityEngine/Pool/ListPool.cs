// Stand-in of Unity's UnityEngine.Pool.ListPool: reuses cleared lists.
using System.Collections.Generic;

namespace UnityEngine.Pool
{
    public static class ListPool<T>
    {
        private static readonly Stack<List<T>> s_Free = new Stack<List<T>>();

        public static List<T> Get()
        {
            return s_Free.Count > 0 ? s_Free.Pop() : new List<T>();
        }

        public static void Release(List<T> toRelease)
        {
            toRelease.Clear();
            // A list released twice is pushed twice here, while Unity's pool throws.
            s_Free.Push(toRelease);
        }
    }
}
