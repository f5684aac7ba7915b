/*
 * Mirrors editor state in the OS window title: every frame it writes the fixed title plus the
 * world name, adding an asterisk while objects are changed, and sets a client title on destroy.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    public class ApplicationTitleWatcher : MonoBehaviour
    {
        private const string DesktopTitle = "Evvavo Desktop Editor";
        private string _sceneTemplateName;

        private void Start()
        {
            // Null when no WorldDescriptor exists; the title then ends after the space.
            _sceneTemplateName = FindObjectOfType<WorldDescriptor>()?.Name;
        }

        private void Update()
        {
            if (ProjectData.ObjectsAreChanged)
            {
                WinAPIBind.SetApplicationWindowName($"{DesktopTitle} {_sceneTemplateName}*");
            }
            else
            {
                WinAPIBind.SetApplicationWindowName($"{DesktopTitle} {_sceneTemplateName}");
            }
        }

        private void OnDestroy()
        {
            WinAPIBind.SetApplicationWindowName("EvvavoClient");
        }
    }
}
