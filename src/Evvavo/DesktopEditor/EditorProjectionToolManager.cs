using UnityEngine;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// The projection tool's view of the editor camera is drawn by a renderer, so nothing follows
    /// the editor's state here.
    /// </summary>
    public class EditorProjectionToolManager : MonoBehaviour, IDesktopEditorManager
    {
        public void OnStateChange(bool isEditor)
        {
        }
    }
}
