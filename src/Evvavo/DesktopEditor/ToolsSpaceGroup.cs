/*
 * Listens for SpaceModeChanged only while enabled, and on enabling it shows the current mode at
 * once. A click asks the controller to switch, and the event then updates which button is shown.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// Toggle between local and world space, kept in step with the controller's events.
    /// </summary>
    public class ToolsSpaceGroup : MonoBehaviour
    {
        public GameObject LocalButton;
        public GameObject WorldButton;

        [SerializeField]
        private EditorController _editorController;

        private void OnEnable()
        {
            if (_editorController != null)
            {
                _editorController.SpaceModeChanged += UpdateSpaceTool;
                UpdateSpaceTool(_editorController.CurrentSpaceMode);
            }
        }

        private void OnDisable()
        {
            if (_editorController != null)
            {
                _editorController.SpaceModeChanged -= UpdateSpaceTool;
            }
        }

        public void ChangeSpaceMode() => _editorController.SwitchSpaceMode();

        public void UpdateSpaceTool(SpaceMode spaceMode)
        {
            // The two checks are exclusive, so only one button shows at a time.
            LocalButton.SetActive(spaceMode == SpaceMode.Locale);
            WorldButton.SetActive(spaceMode == SpaceMode.World);
        }
    }
}
