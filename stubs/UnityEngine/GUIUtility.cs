// Stand-in of Unity's GUIUtility: the clipboard text.
namespace UnityEngine
{
    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }
}
