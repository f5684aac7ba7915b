/*
 * Lets the inspector handle properties whose types are arrays or generic lists, given only their
 * Type. It can test a type, find the item type, count items and rebuild a value of that type from
 * loose items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Evvavo
{
    /// <summary>
    /// The inspector's view of list and array properties.
    /// </summary>
    public static class PropertiesConverter
    {
        /// <summary>
        /// For example, int[] and List&lt;int&gt; count as collections, while a generic type that
        /// is not an IList, such as IEnumerable&lt;int&gt;, does not.
        /// </summary>
        public static bool IsCollection(Type type) => type != typeof(string) && (type.IsArray || type.IsGenericType && typeof(IList).IsAssignableFrom(type));

        public static Type GetCollectionItemType(Type type) => type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];

        /// <summary>
        /// A null collection counts as 0 items; any other is enumerated in full to count it.
        /// </summary>
        public static int GetCollectionSize(IEnumerable collection) => collection?.Cast<object>().Count() ?? 0;

        /// <summary>
        /// A collection of the given list or array type holding the items.
        /// </summary>
        public static IList ToCollection(Type type, IEnumerable<object> items)
        {
            Type itemType = GetCollectionItemType(type);
            // The items go into a List of the item type, so an item of the wrong type makes the
            // Add fail.
            var list = (IList) Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            foreach (object item in items)
            {
                list.Add(item);
            }

            if (!type.IsArray)
            {
                // Any generic type gets a List of its item type back, not necessarily the exact
                // type that was asked for.
                return list;
            }

            // For arrays, the list is copied into a new array of the same length; for example,
            // int[] with items 1 and 2 becomes an int[2].
            Array array = Array.CreateInstance(itemType, list.Count);
            list.CopyTo(array, 0);
            return array;
        }
    }
}
