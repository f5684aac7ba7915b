// Stand-in of the In-game Debug Console plug-in's DebugLogManager: keeps whether its log window is shown.
namespace IngameDebugConsole
{
    public class DebugLogManager : UnityEngine.MonoBehaviour
    {
        public bool IsLogWindowVisible { get; private set; }

        public void ShowLogWindow() => IsLogWindowVisible = true;
    }
}
