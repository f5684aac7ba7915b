/*
 * Shows or hides the desktop editor UI when editor mode is entered or left, and maps tool names
 * from UI events to EditorInputManager calls. The desktop UI is shown only in editor mode outside
 * the launcher. The VR canvas depends only on whether a multiplayer scene is active.
 */
using Evvavo.DesktopEditor.Commands;
using UnityEngine;

using Evvavo.Core;

namespace Evvavo.DesktopEditor
{
    public class EditorUIManager : MonoBehaviour, IDesktopEditorManager
    {
        public GameObject DesktopEditorUI;
        public GameObject VrCanvas;

        public FullNameLabel FullNameLabel;
        public EditorInputManager EditorInputManager;

        public void OnStateChange(bool isEditor)
        {
            if (isEditor && !EditorController.IsLauncher)
            {
                DesktopEditorUI.SetActive(true);
                // Rebuilt after activation because FindObjectsOfType returns only active objects,
                // so canvases under a hidden DesktopEditorUI would otherwise be skipped.
                RebuildLayouts();
            }
            else
            {
                DesktopEditorUI.SetActive(false);
            }

            // Включаем VrCanvas только если мультиплеерная сцена не активна
            VrCanvas.SetActive(ProjectData.IsMultiplayerSceneActive == false);
        }

        /// <summary>
        /// Перестроить лайоуты для текущей сцены
        /// </summary>
        [ContextMenu("Rebuild all layouts")]
        public void RebuildLayouts()
        {
            // Every active canvas in the scene is rebuilt, not only the editor's own.
            Canvas[] canvases = FindObjectsOfType<Canvas>();
            foreach (Canvas canvas in canvases)
            {
                UiUtils.RebuildLayouts(canvas.gameObject, true);
            }
        }

        public void ChangeTool(string newTool)
        {
            // Names must match exactly in lowercase. Anything else only logs a warning, and the
            // current tool stays as it was.
            switch (newTool)
            {
                case "hand":
                    EditorInputManager.EnableHandTool();
                    break;
                case "move":
                    EditorInputManager.EnableMoveTool();
                    break;
                case "rotate":
                    EditorInputManager.EnableRotateTool();
                    break;
                case "scale":
                    EditorInputManager.EnableScaleTool();
                    break;
                default:
                    Debug.LogWarning("cannot match tool: " + newTool);
                    break;
            }
        }
    }
}
