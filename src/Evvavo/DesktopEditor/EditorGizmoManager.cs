using System;
using System.Collections.Generic;
using System.Linq;
using Evvavo.Models.Data;
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// The transform gizmo's state: its tool, whether it sits at the selection's pivot or centre,
    /// local or world axes, and its targets. A drag of the gizmo changes the targets between
    /// ModifyStart and ModifyFinish, which records the whole drag as one undo step: with the Move,
    /// Rotate or Scale tool, a press on a target grabs it until the button is released. With Move
    /// the targets follow the pointer in the plane that faces the camera through the pivot; with
    /// Rotate they turn about the pivot (the pointer's sideways movement about the camera's up
    /// axis, its upward one about its right axis); with Scale they grow about the pivot as the
    /// pointer goes right or up and shrink as it goes left or down. The gizmo's drawing is a
    /// renderer's.
    /// </summary>
    public class EditorGizmoManager : MonoBehaviour, IDesktopEditorManager
    {
        private EditorController _editorController;
        private List<ObjectController> _targets = new List<ObjectController>();
        private List<TransformDT> _modifyStartState;
        private bool _dragging;
        private Vector3 _dragPoint;
        private Vector3 _dragPointer;

        /// <summary>Degrees a target turns per pixel of the pointer's movement.</summary>
        private const float RotateSpeed = 0.5f;

        /// <summary>Pixels of the pointer's movement that double a target's size.</summary>
        private const float ScaleDoublingPixels = 200f;

        public EditorTool Tool { get; private set; }
        public bool IsCenterPivot { get; private set; }
        public bool IsWorldSpace { get; private set; }
        public Vector3 PivotPoint { get; private set; }

        private void Awake()
        {
            _editorController = GetComponent<EditorController>();
        }

        public void OnStateChange(bool isEditor)
        {
            if (!isEditor)
            {
                _modifyStartState = null;
                _dragging = false;
            }
        }

        public void ChangeTool(EditorTool tool) => Tool = tool;

        /// <summary>
        /// Grabs the gizmo when the Move, Rotate or Scale tool is on and the pointer is on one of the
        /// targets; false otherwise.
        /// </summary>
        public bool StartDrag()
        {
            Camera camera = CameraManager.DesktopEditorCamera;
            if (Tool != EditorTool.Move && Tool != EditorTool.Rotate && Tool != EditorTool.Scale || !camera || !Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out RaycastHit hit)
                || !_targets.Any(x => x && hit.transform.IsChildOf(x.gameObject.transform)))
            {
                return false;
            }

            _dragging = true;
            _dragPoint = PointerOnDragPlane(camera);
            _dragPointer = Input.mousePosition;
            OnModifyStart();
            return true;
        }

        private void Update()
        {
            if (!_dragging)
            {
                return;
            }

            Transform view = CameraManager.DesktopEditorCamera.transform;
            Vector3 point = PointerOnDragPlane(CameraManager.DesktopEditorCamera);
            Vector3 pointerMove = Input.mousePosition - _dragPointer;
            Quaternion turn = Quaternion.AngleAxis(-pointerMove.x * RotateSpeed, view.up) * Quaternion.AngleAxis(pointerMove.y * RotateSpeed, view.right);
            float factor = Mathf.Pow(2, (pointerMove.x + pointerMove.y) / ScaleDoublingPixels);
            foreach (ObjectController target in _targets.Where(x => x && !_targets.Contains(x.Parent)))
            {
                Transform moved = target.gameObject.transform;
                if (Tool == EditorTool.Rotate)
                {
                    moved.position = PivotPoint + turn * (moved.position - PivotPoint);
                    moved.rotation = turn * moved.rotation;
                }
                else if (Tool == EditorTool.Scale)
                {
                    moved.position = PivotPoint + (moved.position - PivotPoint) * factor;
                    moved.localScale *= factor;
                }
                else
                {
                    moved.position += point - _dragPoint;
                }
            }

            _dragPoint = point;
            _dragPointer = Input.mousePosition;
            SetPivotPoint();
            if (!Input.GetMouseButton(0))
            {
                _dragging = false;
                OnModifyFinish();
            }
        }

        /// <summary>Where the pointer's ray meets the plane through the pivot that faces the camera.</summary>
        private Vector3 PointerOnDragPlane(Camera camera)
        {
            Ray ray = camera.ScreenPointToRay(Input.mousePosition);
            Vector3 normal = camera.transform.forward;
            return ray.origin + ray.direction * (Vector3.Dot(PivotPoint - ray.origin, normal) / Vector3.Dot(ray.direction, normal));
        }

        public void ChangePivotMode(bool center)
        {
            IsCenterPivot = center;
            SetPivotPoint();
        }

        public void ChangeSpaceMode(bool world) => IsWorldSpace = world;

        public void SendSelectObjectToGizmoSystem(ParentChangedObjectsEventArgs ea)
        {
            _targets = ea.ObjectControllers.Where(x => x).ToList();
            SetPivotPoint();
        }

        public void SendDeselectObjectToGizmoSystem()
        {
            _targets.Clear();
            _modifyStartState = null;
        }

        /// <summary>
        /// The first target's position, or the centre of all targets' bounds.
        /// </summary>
        public void SetPivotPoint()
        {
            _targets.RemoveAll(x => !x);
            if (_targets.Count == 0)
            {
                return;
            }

            PivotPoint = IsCenterPivot
                ? BoundsUtils.GetBounds(_targets.Select(x => x.gameObject.transform).ToArray(), true, true).center
                : _targets[0].gameObject.transform.position;
        }

        /// <summary>
        /// Raised when a drag of the gizmo starts and when it ends.
        /// </summary>
        public event Action ModifyStart;
        public event Action ModifyFinish;

        public void OnModifyStart()
        {
            ModifyStart?.Invoke();
            _modifyStartState = _editorController.SelectedObjects?.Select(x => x.ToLocalTransformDT()).ToList();
        }

        public void OnModifyFinish()
        {
            ModifyFinish?.Invoke();
            if (_modifyStartState == null || _editorController.SelectedObjects == null || _modifyStartState.Count != _editorController.SelectedObjects.Count)
            {
                _modifyStartState = null;
                return;
            }

            List<TransformDT> newState = _editorController.SelectedObjects.Select(x => x.ToLocalTransformDT()).ToList();
            _editorController.ChangeObjectTransform(_modifyStartState, newState);
            _modifyStartState = null;
        }
    }
}
