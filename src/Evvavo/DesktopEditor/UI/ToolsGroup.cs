/*
 * Highlights the button of the editor's current transform tool. On each CurrentToolChanged, the
 * matching button image gets PressedColor and the other three get NormalColor. The image map is
 * built only when an EditorController is assigned. Tools listed in the controller's ModTools leave
 * the highlights unchanged. OnEnable subscribes and OnDisable unsubscribes, and both repaint from
 * the current tool.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.DesktopEditor.UI
{
    public class ToolsGroup : MonoBehaviour
    {
        [SerializeField]
        private EditorController _editorController;

        [SerializeField]
        private Button _handTool;

        [SerializeField]
        private Button _moveTool;

        [SerializeField]
        private Button _rotateTool;

        [SerializeField]
        private Button _scaleTool;

        public Color NormalColor = Color.white;

        public Color PressedColor = Color.gray;

        private Dictionary<EditorTool, Image> _buttons;

        private void Awake()
        {
            // Without a controller, _buttons stays null and UpdateCurrentTool paints nothing.
            if (_editorController)
            {
                _buttons = new Dictionary<EditorTool, Image>()
                {
                    { EditorTool.Hand, _handTool.image },
                    { EditorTool.Move, _moveTool.image },
                    { EditorTool.Rotate, _rotateTool.image },
                    { EditorTool.Scale, _scaleTool.image },
                };
            }
        }

        private void OnEnable()
        {
            if (_editorController != null)
            {
                _editorController.CurrentToolChanged += UpdateCurrentTool;
                
                UpdateCurrentTool(_editorController.CurrentTool);
            }
        }

        private void OnDisable()
        {
            if (_editorController != null)
            {
                _editorController.CurrentToolChanged -= UpdateCurrentTool;
            
                UpdateCurrentTool(_editorController.CurrentTool);
            }
        }

        public void UpdateCurrentTool(EditorTool currentTool)
        {
            // If the current tool is in ModTools, the last highlighted hand, move, rotate or scale
            // button stays pressed.
            if (_editorController.ModTools.Any(x => x == currentTool))
            {
                return;
            }
            
            if (_buttons != null)
            {
                // A tool missing from the map, if it is not a mod tool, leaves all four buttons in
                // NormalColor.
                foreach (var button in _buttons)
                {
                    if (button.Key == currentTool)
                        SetPressed(button.Value);
                    else
                        SetNormal(button.Value);
                }
            }
        }

        public void SetNormal(Image image)
        {
            if (image != null)
                image.color = NormalColor;
        }

        public void SetPressed(Image image)
        {
            if (image != null)
                image.color = PressedColor;
        }
    }
}
