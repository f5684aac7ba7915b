using System.Collections.Generic;
using UnityEngine;

namespace Assimp
{
    public static class TransformExtensions
    {
        /// <summary>The number of ancestors above the transform.</summary>
        public static int GetDepthIndex(this Transform transform)
        {
            int depth = 0;
            for (var parent = transform.parent; parent; parent = parent.parent)
            {
                depth++;
            }

            return depth;
        }

        /// <summary>
        /// The names from root down to the transform joined by '/'; relative leaves out the root's
        /// own name, as animation curve paths do.
        /// </summary>
        public static string GetPath(this Transform transform, Transform root, bool relative)
        {
            var names = new List<string>();
            for (var current = transform; current; current = current.parent)
            {
                if (current != root || !relative)
                    names.Insert(0, current.name);

                if (current == root)
                    break;
            }

            return string.Join("/", names);
        }
    }
}
