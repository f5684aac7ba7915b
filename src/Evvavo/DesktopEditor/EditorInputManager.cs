/*
 * Every frame, Update takes the mouse movement since the last frame and the Alt key, then runs
 * only the first branch that matches, in this order: right button, middle button or Alt+left, a
 * temporary tool still active, a Hand-tool drag, a new left press, and otherwise the camera's
 * glide. Temporary tools are switched in through HoldTool and, once no button holds them,
 * RestoreCurrentTool brings the previous tool back. The flag set on a left press over the UI stops
 * both Hand panning and selection.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// The editor's mouse: a left press selects the object under the pointer through a ray from
    /// the editor camera (an empty spot deselects; Ctrl or Shift held adds), or grabs the gizmo
    /// when it is on a selected object; the right button held flies the camera
    /// (temporary Eye tool, Alt: orbit the focused selection, Alt+right: zoom), the middle button
    /// or the Hand tool pans it.
    /// </summary>
    public class EditorInputManager : MonoBehaviour, IDesktopEditorManager
    {
        private const int LeftButton = 0;
        private const int RightButton = 1;
        private const int MiddleButton = 2;

        /// <summary>
        /// The left press began over the UI, so its release is not a click in the scene.
        /// </summary>
        public bool IsStartOverUI { get; set; }

        /// <summary>
        /// Found on the same GameObject in Awake; every other method expects it to be there.
        /// </summary>
        private EditorController _editorController;
        /// <summary>
        /// The pointer's position on the previous frame. It starts at zero, so the first frame's
        /// delta is the whole pointer position.
        /// </summary>
        private Vector3 _lastMousePosition;

        private void Awake()
        {
            _editorController = GetComponent<EditorController>();
        }

        public void OnStateChange(bool isEditor)
        {
            // A press recorded before the state changed must not keep blocking Hand panning or
            // selection afterwards.
            IsStartOverUI = false;
        }

        public void EnableHandTool() => _editorController.ChangeTool(EditorTool.Hand);

        public void EnableMoveTool() => _editorController.ChangeTool(EditorTool.Move);

        public void EnableRotateTool() => _editorController.ChangeTool(EditorTool.Rotate);

        public void EnableScaleTool() => _editorController.ChangeTool(EditorTool.Scale);

        private void Update()
        {
            // Taken before any branch so each camera tool gets the same movement in pixels, e.g. a
            // pointer going from (100, 200) to (103, 198) gives (3, -2).
            Vector3 delta = Input.mousePosition - _lastMousePosition;
            _lastMousePosition = Input.mousePosition;
            bool alt = Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt);
            EditorCameraController cameraController = EditorCameraController.Instance;

            if (Input.GetMouseButtonDown(LeftButton))
            {
                // Set on the press frame before the branches, so the selection branch on that same
                // frame already sees it.
                IsStartOverUI = _editorController.IsPointerOverUI;
            }

            if (Input.GetMouseButton(RightButton))
            {
                // HoldTool calls ChangeTool only when the tool differs, so a held button does not
                // switch tools again each frame.
                HoldTool(alt ? EditorTool.Magnify : EditorTool.Eye);
                if (cameraController && alt)
                {
                    cameraController.MagnifierTool(delta.x, delta.y);
                }
                else if (cameraController)
                {
                    cameraController.EyeTool(delta.x, delta.y, false);
                }
            }
            else if (Input.GetMouseButton(MiddleButton) || Input.GetMouseButton(LeftButton) && alt)
            {
                HoldTool(alt ? EditorTool.EyeAlt : EditorTool.HandMMB);
                if (cameraController && alt)
                {
                    cameraController.EyeTool(delta.x, delta.y, true);
                }
                else if (cameraController)
                {
                    cameraController.HandTool(delta.x, delta.y);
                }
            }
            else if (_editorController.IsModTool(_editorController.CurrentTool))
            {
                // Reached on the first frame with no button holding a temporary tool that is still
                // current.
                _editorController.RestoreCurrentTool();
                if (cameraController)
                {
                    cameraController.Idle();
                }
            }
            else if (Input.GetMouseButton(LeftButton) && _editorController.CurrentTool == EditorTool.Hand && !IsStartOverUI && cameraController)
            {
                cameraController.HandTool(delta.x, delta.y);
            }
            else if (Input.GetMouseButtonDown(LeftButton) && !IsStartOverUI && _editorController.CurrentTool != EditorTool.Hand
                     && _editorController.CurrentTool != EditorTool.ObjectPlacing && !_editorController.GizmoManager.StartDrag())
            {
                SelectUnderPointer();
            }
            else if (cameraController)
            {
                cameraController.InerialMovement();
            }
        }

        /// <summary>
        /// Switches to the tool only when it is not already the current one.
        /// </summary>
        private void HoldTool(EditorTool tool)
        {
            if (_editorController.CurrentTool != tool)
            {
                _editorController.ChangeTool(tool);
            }
        }

        /// <summary>
        /// Walks up the parents of the hit transform until one is registered in GameStateData. A
        /// hit on an unselectable object leaves the selection as it is, and a miss passes null,
        /// which deselects.
        /// </summary>
        private void SelectUnderPointer()
        {
            Camera camera = CameraManager.DesktopEditorCamera;
            if (!camera)
            {
                return;
            }

            ObjectController hit = null;
            if (Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out RaycastHit hitInfo))
            {
                for (Transform current = hitInfo.transform; current && hit == null; current = current.parent)
                {
                    hit = GameStateData.GetObjectController(current.gameObject);
                }
            }

            if (hit != null && !hit.SelectableInEditor)
            {
                return;
            }

            _editorController.SelectObjects(hit != null ? new List<ObjectController> { hit } : null);
        }
    }
}
