using UnityEngine;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// Outlines objects in the editor; the outline is drawn by a renderer, so nothing follows the
    /// editor's state here.
    /// </summary>
    public class EditorHighlightManager : MonoBehaviour, IDesktopEditorManager
    {
        public void OnStateChange(bool isEditor)
        {
        }
    }
}
