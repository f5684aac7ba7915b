// Stand-in of Unity's ContextMenu attribute.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity's ContextMenu also takes a validate flag and a priority; this stub keeps only the item
    /// name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;

        public ContextMenu(string itemName)
        {
            menuItem = itemName;
        }
    }
}
