using System;
using System.Collections.Generic;
using System.Linq;
using Evvavo.Models.Data;
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// The transform gizmo's state: its tool, whether it sits at the selection's pivot or centre,
    /// local or world axes, and its targets. A drag of the gizmo moves the targets between
    /// ModifyStart and ModifyFinish, which records the whole drag as one undo step. The gizmo's
    /// drawing is a renderer's.
    /// </summary>
    public class EditorGizmoManager : MonoBehaviour, IDesktopEditorManager
    {
        private EditorController _editorController;
        private List<ObjectController> _targets = new List<ObjectController>();
        private List<TransformDT> _modifyStartState;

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
            }
        }

        public void ChangeTool(EditorTool tool) => Tool = tool;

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
