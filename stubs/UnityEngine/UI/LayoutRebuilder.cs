// Stand-in of Unity's UnityEngine.UI.LayoutRebuilder: runs the layout passes of the groups under a rect.
namespace UnityEngine.UI
{
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            foreach (var group in layoutRoot.GetComponentsInChildren<LayoutGroup>())
            {
                group.CalculateLayoutInputHorizontal();
                group.CalculateLayoutInputVertical();
                group.SetLayoutHorizontal();
                group.SetLayoutVertical();
            }
        }
    }
}
