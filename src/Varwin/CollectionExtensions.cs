/*
 * Adds every item to a HashSet one by one; items already present are skipped.
 */
using System.Collections.Generic;

namespace Varwin
{
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this HashSet<T> set, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                set.Add(item);
            }
        }
    }
}
