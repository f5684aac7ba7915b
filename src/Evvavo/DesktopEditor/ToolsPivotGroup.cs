/*
 * A toolbar toggle between the Pivot and Center modes of EditorController. A click requests the
 * other mode. The controller's PivotModeChanged event, subscribed while this component is enabled,
 * calls UpdatePivotTool, which records the mode, shows the matching button and rebuilds the parent
 * layout.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    public class ToolsPivotGroup : MonoBehaviour
    {
        public GameObject PivotButton;
        public GameObject CenterButton;

        private PivotMode _currentPivotMode;

        [SerializeField]
        private EditorController _editorController;

        private void OnEnable()
        {
            if (_editorController != null)
            {
                _editorController.PivotModeChanged += UpdatePivotTool;
                UpdatePivotTool(_editorController.CurrentPivotMode);
            }
        }

        private void OnDisable()
        {
            if (_editorController != null)
            {
                _editorController.PivotModeChanged -= UpdatePivotTool;
            }
        }

        public void ChangePivotMode()
        {
            // Any mode other than Center, including the unset default, switches to Center.
            if (_currentPivotMode == PivotMode.Center)
            {
                _editorController.ChangePivotMode(PivotMode.Pivot);

                return;
            }

            _editorController.ChangePivotMode(PivotMode.Center);
        }

        /// <summary>
        /// _currentPivotMode is assigned only here, from OnEnable or the controller's event, and
        /// never in ChangePivotMode.
        /// </summary>
        public void UpdatePivotTool(PivotMode currentPivot)
        {
            _currentPivotMode = currentPivot;

            if (currentPivot == PivotMode.Center)
            {
                PivotButton.SetActive(false);
                CenterButton.SetActive(true);
            }
            else
            {
                PivotButton.SetActive(true);
                CenterButton.SetActive(false);
            }

            UiUtils.RebuildLayouts(transform.parent.gameObject);
        }
    }
}
