// Stand-in of Unity's UnityEngine.UI.VerticalLayoutGroup.
namespace UnityEngine.UI
{
    public class VerticalLayoutGroup : LayoutGroup
    {
    }
}
