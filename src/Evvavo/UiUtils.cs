/*
 * Forces Unity UI layouts to recompute immediately, for one object or its whole hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo
{
    public static class UiUtils
    {
        /// <summary>
        /// A null or destroyed component passes null on, which the other overload ignores.
        /// </summary>
        public static void RebuildLayouts(Component component, bool recursive = false) => RebuildLayouts(component ? component.gameObject : null, recursive);

        /// <summary>
        /// Rebuilds the layout of the object's RectTransforms, children first; with recursive,
        /// of every RectTransform under it.
        /// </summary>
        public static void RebuildLayouts(GameObject root, bool recursive = false)
        {
            if (!root)
            {
                return;
            }

            if (recursive)
            {
                // The list holds inactive descendants and root itself; root is rebuilt once more
                // after the loop.
                foreach (RectTransform child in root.GetComponentsInChildren<RectTransform>(true))
                {
                    LayoutRebuilder.ForceRebuildLayoutImmediate(child);
                }
            }

            if (root.transform is RectTransform rectTransform)
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);
            }
        }
    }
}
