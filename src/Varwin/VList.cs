/*
 * Gives the logic blocks access to any IList passed as object. Indexes go through Convert.ToInt32,
 * which rounds to the nearest whole number with ties to even, so 2.7 becomes 3 and 2.5 becomes 2;
 * an index out of range raises the list's own exception.
 */
using System;
using System.Collections;

namespace Varwin
{
    /// <summary>
    /// The logic blocks' list helpers. GetItem and SetItem count from 0; GetItemIndexOf counts
    /// from 1 and gives 0 for an item that is not in the list.
    /// </summary>
    public static class VList
    {
        private static readonly Random Random = new Random();

        public static dynamic GetItem(object list, object index, bool remove)
        {
            var items = (IList) list;
            int i = Convert.ToInt32(index);
            object item = items[i];
            if (remove)
            {
                items.RemoveAt(i);
            }

            return item;
        }

        public static void SetItem(object list, object index, object value, bool insert)
        {
            var items = (IList) list;
            int i = Convert.ToInt32(index);
            if (insert)
            {
                items.Insert(i, value);
            }
            else
            {
                items[i] = value;
            }
        }

        /// <summary>
        /// Random.Next(count) gives 0 to count - 1; on an empty list it gives 0, and GetItem's
        /// indexer then throws.
        /// </summary>
        public static dynamic GetRandomItem(object list, bool remove) => GetItem(list, Random.Next(((IList) list).Count), remove);

        public static bool IsEmpty(object list) => list == null || ((ICollection) list).Count == 0;

        public static int GetItemIndexOf(object list, object item)
        {
            var items = (IList) list;
            for (int i = 0; i < items.Count; i++)
            {
                // The first match wins, so with duplicates the lowest position is given.
                if (VCompare.Equals(items[i], item))
                {
                    return i + 1;
                }
            }

            return 0;
        }
    }
}
