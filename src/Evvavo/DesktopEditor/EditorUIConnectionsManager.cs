/*
 * Fits the transform-space and pivot toolbars to the active editor tool. Hand, move and rotate
 * show both groups and enable the local and world buttons. Scale only disables those two buttons
 * and leaves the groups' visibility as it was. The buttons are resolved in Awake, so ChangeTool
 * must not run before it.
 */
using UnityEngine.UI;
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    public class EditorUIConnectionsManager : MonoBehaviour
    {
        [SerializeField] private ToolsSpaceGroup _toolsSpaceGroup;
        [SerializeField] private ToolsPivotGroup _toolsPivotGroup;

        private Button _localButton;
        private Button _worldButton;

        private void Awake()
        {
            _localButton = _toolsSpaceGroup.LocalButton.GetComponent<Button>();
            _worldButton = _toolsSpaceGroup.WorldButton.GetComponent<Button>();
        }

        /// <summary>
        /// Смена инструмента.
        /// </summary>
        public void ChangeTool(EditorTool toolType)
        {
            // A tool without a case, such as ObjectPlacing, leaves the toolbars unchanged.
            switch (toolType)
            {
                case EditorTool.Hand:
                    SetDefaultMode();
                    break;
                case EditorTool.Scale:
                    SetScalesMode();
                    break;
                case EditorTool.Move:
                    SetDefaultMode();
                    break;
                case EditorTool.Rotate:
                    SetDefaultMode();
                    break;
            }
        }

        private void SetDefaultMode()
        {
            _toolsSpaceGroup.gameObject.SetActive(true);
            _toolsPivotGroup.gameObject.SetActive(true);
            SetAxisButtonsInteractable(true);
        }

        private void SetScalesMode()
        {
            SetAxisButtonsInteractable(false);
        }

        private void SetAxisButtonsInteractable(bool value)
        {
            _localButton.interactable = value;
            _worldButton.interactable = value;
        }
    }
}
