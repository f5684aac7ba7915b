/*
 * Forces an immediate layout recalculation for every LayoutGroup found on the given transform and
 * its active descendants.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SupportLibrary.UILibrary
{
    public static class LayoutUtilities
    {
        public static void ForceRebuildLayout(RectTransform rectTransform)
        {
            var layoutGroups = rectTransform.GetComponentsInChildren<LayoutGroup>();

            foreach (var group in layoutGroups)
            {
                // Inputs are calculated before the layout is set for each axis, so child positions
                // use the fresh sizes.
                group.CalculateLayoutInputHorizontal();
                group.CalculateLayoutInputVertical();
                group.SetLayoutHorizontal();
                group.SetLayoutVertical();

                // Each group is rebuilt in turn, so a nested group may be rebuilt more than once.
                LayoutRebuilder.ForceRebuildLayoutImmediate(group.transform as RectTransform);
            }
        }
    }
}
