// Stand-in of Unity's UnityEngine.GUIUtility: the clipboard is kept in memory.
namespace UnityEngine
{
    public class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }
}
