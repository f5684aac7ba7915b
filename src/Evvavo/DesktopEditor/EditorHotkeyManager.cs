/*
 * Reads the keyboard each frame and forwards shortcuts to the EditorController and tool keys to
 * the EditorInputManager on the same GameObject. Ctrl combinations are handled first and end the
 * frame's checks. Plain keys are skipped while an input field is focused or IsModTool reports the
 * current tool.
 */
using DesktopEditor.Scripts.Utility;
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// The editor's keys: Ctrl+Z undo, Ctrl+Y or Ctrl+Shift+Z redo, Ctrl+C, Ctrl+V, Ctrl+D copy,
    /// paste and duplicate, Delete, Ctrl+S save, Ctrl+A select all, F focus; without Ctrl Q, W,
    /// E, R pick the hand, move, rotate and scale tools, Z and X switch pivot and space. The tool
    /// keys are off while a temporary tool (such as flying with the right button) is held.
    /// </summary>
    public class EditorHotkeyManager : MonoBehaviour, IDesktopEditorManager
    {
        private EditorController _editorController;
        private EditorInputManager _inputManager;

        /// <summary>
        /// Both components come from this GameObject. If either is missing, GetComponent returns
        /// null and the first matching key press throws a NullReferenceException in Update.
        /// </summary>
        private void Awake()
        {
            _editorController = GetComponent<EditorController>();
            _inputManager = GetComponent<EditorInputManager>();
        }

        /// <summary>
        /// Nothing happens on a state switch, and Update does not check the editor state before
        /// acting on keys.
        /// </summary>
        public void OnStateChange(bool isEditor)
        {
        }

        private void Update()
        {
            bool control = Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
            bool shift = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);

            // Delete is checked before the Ctrl branch and the input-field check, so it acts even
            // with Ctrl held or a text field focused.
            if (Input.GetKeyDown(KeyCode.Delete))
            {
                _editorController.OnDeleteKeyPressed();
            }

            // This branch always returns, so Ctrl+Z never reaches the plain Z pivot switch. Only
            // the first pressed key in the else-if order acts in a frame.
            if (control)
            {
                if (Input.GetKeyDown(KeyCode.Z))
                {
                    // Holding Shift turns Ctrl+Z into the same Redo that Ctrl+Y calls.
                    if (shift)
                    {
                        _editorController.Redo();
                    }
                    else
                    {
                        _editorController.Undo();
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Y))
                {
                    _editorController.Redo();
                }
                else if (Input.GetKeyDown(KeyCode.C))
                {
                    _editorController.Copy();
                }
                else if (Input.GetKeyDown(KeyCode.V))
                {
                    _editorController.Paste();
                }
                else if (Input.GetKeyDown(KeyCode.D))
                {
                    _editorController.DuplicateObject();
                }
                else if (Input.GetKeyDown(KeyCode.S))
                {
                    _editorController.Save();
                }
                else if (Input.GetKeyDown(KeyCode.A))
                {
                    _editorController.SelectAllObjects();
                }

                return;
            }

            // Only plain keys are blocked here. Ctrl shortcuts above still work while a field is
            // focused, and typing Q or Z into a field never changes tools.
            if (InputFieldHandler.AnyIsFocused || _editorController.IsModTool(_editorController.CurrentTool))
            {
                return;
            }

            // F acts only when an EditorCameraController instance exists. Otherwise the check
            // falls through to the tool keys.
            if (Input.GetKeyDown(KeyCode.F) && EditorCameraController.Instance)
            {
                EditorCameraController.Instance.FocusOnObjects();
            }
            else if (Input.GetKeyDown(KeyCode.Q))
            {
                _inputManager.EnableHandTool();
            }
            else if (Input.GetKeyDown(KeyCode.W))
            {
                _inputManager.EnableMoveTool();
            }
            else if (Input.GetKeyDown(KeyCode.E))
            {
                _inputManager.EnableRotateTool();
            }
            else if (Input.GetKeyDown(KeyCode.R))
            {
                _inputManager.EnableScaleTool();
            }
            else if (Input.GetKeyDown(KeyCode.Z))
            {
                _editorController.SwitchPivotMode();
            }
            else if (Input.GetKeyDown(KeyCode.X))
            {
                _editorController.SwitchSpaceMode();
            }
        }
    }
}
