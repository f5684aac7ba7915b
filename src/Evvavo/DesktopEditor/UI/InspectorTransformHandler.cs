/*
 * Keeps the inspector's position, rotation and scale fields in step with the editor selection and
 * turns typed values into transform commands. Each Vector3InputHandler reports StartEdit, Changed
 * and EndEdit along with its TransformPart. StartEdit snapshots the selection's local transforms.
 * Changed applies the edited axis at once and arms a 0.66 s idle countdown that Update uses to
 * apply it again. EndEdit applies a closing command built from the snapshot and then removes the
 * interim commands recorded while typing. Selection, object-modify, parent and undo/redo events
 * and gizmo drags all lead to Redraw, which shows one object's values or a per-axis group value
 * with "-" where the selection differs.
 */
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using TMPro;
using UnityEngine;
using Evvavo.DesktopEditor.Commands;
using Varwin;
using Math = System.Math;
using Object = System.Object;

namespace Evvavo.DesktopEditor.UI
{
    public class InspectorTransformHandler : MonoBehaviour
    {
        private const float FloatTolerance = 0.0001f;
        private const float ZeroScaleTimeout = 1.0f; // Additional timeout between zero scaling and transform change apply
        private const string MultiDifferentValueSign = "-"; // Used for set group value with different variables        
        
        [SerializeField] private Vector3InputHandler _positionHandler;
        [SerializeField] private Vector3InputHandler _rotationHandler;
        [SerializeField] private Vector3InputHandler _scaleHandler;

        /// <summary>
        /// Per-axis display strings for a multi-selection. Each starts empty, takes the first
        /// object's value on the first comparison, and stays "-" once any object differs.
        /// </summary>
        private class Vector3String
        {
            public string x = "";
            public string y = "";
            public string z = "";
        }

        private TMP_InputField[] _inputFields;
        private EditorController _editorController;

        private bool _redrawOn;
        private bool _changed;
        /// <summary>
        /// Seconds left on the idle countdown. OnChanged sets it to 0.66 and Update counts it down
        /// in unscaled time.
        /// </summary>
        private float _timeSinceLastChange;
        /// <summary>
        /// Set to ZeroScaleTimeout when an edit would put a scale axis at zero. Update's deferred
        /// apply fires only while this is zero.
        /// </summary>
        private float _zeroScaleAdditionalTime;
        /// <summary>
        /// Unscaled time of the last interim command. A new interim command is recorded only when
        /// more than 0.66 s has passed since then.
        /// </summary>
        private float _timeSinceLastTempCommandSave;

        /// <summary>
        /// Remembered from the latest Changed, together with the part below, so Update can apply
        /// the same axis again after the countdown.
        /// </summary>
        private VectorComponentInputField _lastModifiedVectorInputField;
        private TransformPart _lastModifiedTransformPart;
        /// <summary>
        /// Local transforms of the selection captured in OnStartEdit. The closing command uses them
        /// as its old state, so one undo reverts the whole edit.
        /// </summary>
        private List<Evvavo.Models.Data.TransformDT> _startedTransformState = new List<Evvavo.Models.Data.TransformDT>();
        /// <summary>
        /// Interim commands added while typing. OnEndEdit removes them from CommandsManager once
        /// the closing command has been applied.
        /// </summary>
        private readonly List<Command> _tempCommands = new List<Command>();

        private void Awake()
        {
            // Tagging each handler with its part lets one set of callbacks serve all three, since
            // every event carries the part back.
            _positionHandler.TransformPart = TransformPart.Position;
            _rotationHandler.TransformPart = TransformPart.Rotation;
            _scaleHandler.TransformPart = TransformPart.Scale;
            _editorController = GetComponentInParent<EditorController>();
            _inputFields = GetComponentsInChildren<TMP_InputField>();
            // Every TMP input field below this object filters typed characters through the shared
            // decimal-number validator.
            foreach (var inputField in _inputFields) inputField.onValidateInput += (string text, int index, char addedChar) =>
            {
                return PropertyFieldUtils.ValidateInput(text, index, addedChar, TMP_InputField.ContentType.DecimalNumber, inputField);
            };
            // Undo and redo trigger a redraw so the fields show the restored transform.
            CommandsManager.OnRedo += Redraw;
            CommandsManager.OnUndo += Redraw;
        }

        private void OnEnable()
        {
            // Selection and gizmo events are subscribed only when both the controller and its
            // gizmo manager exist. The handler events below are subscribed in every case.
            if (_editorController && _editorController.GizmoManager)
            {
                _editorController.SelectedObjectsChanged += OnEditorControllerSelectedObjectChanged;
                _editorController.SelectedObjectModified += EditorControllerOnSelectedObjectModified;
                _editorController.GizmoManager.ModifyStart += GizmoManagerOnModifyStart;
                _editorController.GizmoManager.ModifyFinish += GizmoManagerOnModifyFinish;
            }

            _positionHandler.StartEdit += OnStartEdit;
            _rotationHandler.StartEdit += OnStartEdit;
            _scaleHandler.StartEdit += OnStartEdit;

            _positionHandler.Changed += OnChanged;
            _rotationHandler.Changed += OnChanged;
            _scaleHandler.Changed += OnChanged;

            _positionHandler.EndEdit += OnEndEdit;
            _rotationHandler.EndEdit += OnEndEdit;
            _scaleHandler.EndEdit += OnEndEdit;

            ProjectData.ParentChangedObjects += OnParentChanged;
            
            // Redraws on enable so the fields match the current selection, which may have changed
            // while the panel was hidden.
            Redraw();
        }

        private void OnDisable()
        {
            if (_editorController)
            {
                _editorController.SelectedObjectsChanged -= OnEditorControllerSelectedObjectChanged;
                _editorController.SelectedObjectModified -=  EditorControllerOnSelectedObjectModified;
                _editorController.GizmoManager.ModifyStart -= GizmoManagerOnModifyStart;
                _editorController.GizmoManager.ModifyFinish -= GizmoManagerOnModifyFinish;
            }

            _positionHandler.StartEdit -= OnStartEdit;
            _rotationHandler.StartEdit -= OnStartEdit;
            _scaleHandler.StartEdit -= OnStartEdit;


            _positionHandler.Changed -= OnChanged;
            _rotationHandler.Changed -= OnChanged;
            _scaleHandler.Changed -= OnChanged;

            
            _positionHandler.EndEdit -= OnEndEdit;
            _rotationHandler.EndEdit -= OnEndEdit;
            _scaleHandler.EndEdit -= OnEndEdit;

            ProjectData.ParentChangedObjects -= OnParentChanged;
        }

        private void Update()
        {
            if (!_changed) return;

            // Floored at zero so the countdown cannot go negative while the zero-scale time is
            // holding it.
            _timeSinceLastChange = Mathf.Max(_timeSinceLastChange - Time.unscaledDeltaTime, 0);

            // Example: Changed sets 0.66. After about 0.66 s of frames with no further typing, the
            // sum reaches zero and the last change is applied again. It is recorded as an interim
            // command if 0.66 s have passed since the last one.
            if (_timeSinceLastChange + _zeroScaleAdditionalTime <= Mathf.Epsilon)
            {
                var isTemp = Time.unscaledTime - _timeSinceLastTempCommandSave > 0.66f;

                _zeroScaleAdditionalTime = 0;
                ApplyTransformChanges(_lastModifiedTransformPart, _lastModifiedVectorInputField, isTemp, isTemp);
                // Clearing the flag stops further deferred applies until the next Changed.
                _changed = false;
            }
        }

        private void GizmoManagerOnModifyStart()
        {
            // While a gizmo drag runs, FixedUpdate redraws every physics step.
            _redrawOn = true;
        }

        private void GizmoManagerOnModifyFinish()
        {
            _redrawOn = false;
            Redraw();
        }

        private void EditorControllerOnSelectedObjectModified(ObjectController obj)
        {
            Redraw();
        }

        /// <summary>
        /// During a gizmo drag the fields redraw every physics step so they follow the object, and once
        /// more when the drag ends (its last move may come after the last step).
        /// </summary>
        private void FixedUpdate()
        {
            if (_redrawOn)
            {
                Redraw();
            }
        }

        private void Redraw()
        {
            // A null or empty selection disables and clears all three fields.
            if (_editorController.SelectedObjects != null && _editorController.SelectedObjects.Count > 0)
            {
                SetInteractable();

                // Single-object values are written with overrideValue true.
                // Vector3InputHandler.SetValue still skips a focused field, so the text being
                // typed is kept. A null single entry falls through to SetGroupValue, which returns
                // without drawing.
                if (_editorController.SelectedObjects.Count == 1 && _editorController.SelectedObjects[0])
                {
                    var selectedObject = _editorController.SelectedObjects[0];
                    _positionHandler.SetValue(selectedObject.LocalPosition, true);
                    _rotationHandler.SetValue(selectedObject.LocalEulerAngles, true);
                    _scaleHandler.SetValue(selectedObject.LocalScale, true);
                }
                else
                {
                    SetGroupValue();
                }
            }
            else
            {
                SetInteractable(false);
                _positionHandler.ResetValue();
                _rotationHandler.ResetValue();
                _scaleHandler.ResetValue();
            }
        }
        
        private void SetInteractable()
        {
            // Player and scene-template objects lock every field.
            var interactable = _editorController.SelectedObjects.All(x => !x.IsPlayerObject && !x.IsSceneTemplateObject);
            
            if (interactable)
            {
                // A spawn point anywhere in an otherwise editable selection allows position and Y
                // rotation only, with scale locked. This check runs before the embedded and
                // virtual test, so it takes precedence over it.
                var isSpawnPoint = _editorController.SelectedObjects.Any(x => x && x.gameObject.GetComponent<Varwin.Public.SpawnPoint>());

                if (isSpawnPoint)
                {
                    _positionHandler.SetInteractable(true);
                    _rotationHandler.SetInteractableXYZ(false, true, false);
                    _scaleHandler.SetInteractable(false);
                    
                    return;
                }

                // Without a spawn point, embedded and virtual objects also lock every field.
                interactable = _editorController.SelectedObjects.All(x => !x.IsPlayerObject && !x.IsSceneTemplateObject && !x.IsEmbedded && !x.IsVirtualObject);
            }

            SetInteractable(interactable);
        }
        
        private void SetInteractable(bool isInteractable)
        {
            _positionHandler.SetInteractable(isInteractable);
            _rotationHandler.SetInteractable(isInteractable);
            _scaleHandler.SetInteractable(isInteractable);
        }

        private void SetGroupValue()
        {
            var selectedObjects = _editorController.SelectedObjects;
            
            // An empty selection or a destroyed first object leaves the fields as they are.
            if (!selectedObjects.Any())
            {
                return;
            }

            var firstSelectedObject = selectedObjects.First();
            
            if (!firstSelectedObject)
            {
                return;
            }

            var position = new Vector3String();
            var rotation = new Vector3String();
            var scale = new Vector3String();
            
            // Every object, the first included, is compared with the first object, not with its
            // neighbor. Example: X values 1, 1, 2 give "1", then "1", then "-".
            foreach (var selectedObject in selectedObjects)
            {
                SetGroupField(firstSelectedObject.LocalPosition, selectedObject.LocalPosition, position);
                SetGroupField(firstSelectedObject.LocalEulerAngles,  selectedObject.LocalEulerAngles, rotation);
                SetGroupField(firstSelectedObject.LocalScale,  selectedObject.LocalScale, scale);
            }
            
            _positionHandler.ShowGroupValue(position.x, position.y, position.z);
            _rotationHandler.ShowGroupValue(rotation.x, rotation.y, rotation.z);
            _scaleHandler.ShowGroupValue(scale.x, scale.y, scale.z);
        }

        private static void SetGroupField(Vector3 firstVector, Vector3 nextVector, Vector3String stringVector) {
            if (stringVector.x != MultiDifferentValueSign) {
                // Values within FloatTolerance count as equal. The first object's value is written
                // with the invariant culture, so 1.5 shows as "1.5" whatever the locale.
                stringVector.x = Math.Abs(firstVector.x - nextVector.x) > FloatTolerance ? MultiDifferentValueSign : firstVector.x.ToString(CultureInfo.InvariantCulture);
            }
            if (stringVector.y != MultiDifferentValueSign) {
                stringVector.y = Math.Abs(firstVector.y - nextVector.y) > FloatTolerance ? MultiDifferentValueSign : firstVector.y.ToString(CultureInfo.InvariantCulture);
            }
            if (stringVector.z != MultiDifferentValueSign) {
                stringVector.z = Math.Abs(firstVector.z - nextVector.z) > FloatTolerance ? MultiDifferentValueSign : firstVector.z.ToString(CultureInfo.InvariantCulture);
            }
        }

        private void OnEditorControllerSelectedObjectChanged(List<ObjectController> obj)
        {
            Redraw();
        }
        
        /// <summary>
        /// Returns the object's current vector with only the edited field's axis replaced. In a
        /// multi-selection, editing X therefore sets X on every object while each keeps its own Y
        /// and Z.
        /// </summary>
        private static Evvavo.Models.Data.Vector3DT ChangeFocusedField(Evvavo.Models.Data.Vector3DT newVector, VectorComponentInputField handler)
        {
            var result = newVector;
            
            switch (handler.Axis)
            {
                case VectorAxis.X:
                    result.x = handler.Value;
                    break;
                
                case VectorAxis.Y:
                    result.y = handler.Value;
                    break;
                
                case VectorAxis.Z:
                    result.z = handler.Value;
                    break;
            }
            
            return result;
        }

        /// <summary>
        /// Find gameObject with Evvavo.World.Object.ObjectController wrapper and get it's affected transform
        /// </summary>
        private Transform GetAffectedTransform(Transform source)
        {
            // Both the transform and its gameObject are checked before the wrapper lookup. The
            // conditional access also gives null when the wrapper has no object controller.
            if (!source || !source.gameObject)
            {
                return null;
            }

            return source.gameObject.GetWrapper().GetObjectController()?.GetAffectedTransform();
        }     

        private void OnChanged(TransformPart transformPart, VectorComponentInputField handler)
        {
            // Applies right away. The countdown set here lets Update apply the same axis once more
            // after 0.66 s without input.
            _changed = true;
            _lastModifiedTransformPart = transformPart;
            _lastModifiedVectorInputField = handler;
            _timeSinceLastChange = 0.66f;
            // Within 0.66 s of the last interim command the change is applied without recording a
            // command. Otherwise it is applied and kept as an interim command.
            var isTemp = Time.unscaledTime - _timeSinceLastTempCommandSave > 0.66f;
            ApplyTransformChanges(transformPart, handler, isTemp, isTemp);
        }

        private void OnEndEdit(TransformPart transformPart, VectorComponentInputField handler)
        {
            // The flag is forced on because ApplyTransformChanges returns early without it, for
            // example after Update has already applied the change and cleared it.
            _changed = true;
            // addCommand true with addTempCommand false makes this the closing command, provided
            // the snapshot still has as many entries as the selection.
            ApplyTransformChanges(transformPart, handler, true);
            _changed = false;
            // Removed only after the closing command has been applied, so the history keeps one
            // entry for the whole edit.
            _tempCommands.ForEach(CommandsManager.RemoveCommand);
            _tempCommands.Clear();
        }

        private void ApplyTransformChanges(TransformPart transformPart, VectorComponentInputField handler, bool addCommand, bool addTempCommand = false)
        {
            if (!_changed)
            {
                return;
            }

            if (_editorController.SelectedObjectsTransform == null)
                return;
            
            var oldTransform = new List<Evvavo.Models.Data.TransformDT>();
            var newTransform = new List<Evvavo.Models.Data.TransformDT>();

            foreach (var selectedObject in _editorController.SelectedObjects)
            {
                // Two separate copies per object: the first becomes the command's old state, and
                // the second is edited below.
                oldTransform.Add(selectedObject.ToLocalTransformDT());
                newTransform.Add(selectedObject.ToLocalTransformDT());

                switch (transformPart)
                {
                    case TransformPart.Position:
                        newTransform[newTransform.Count - 1].PositionDT = ChangeFocusedField(selectedObject.LocalPosition, handler);
                        break;

                    case TransformPart.Rotation:
                        newTransform[newTransform.Count - 1].EulerAnglesDT = ChangeFocusedField(selectedObject.LocalEulerAngles, handler);
                        break;

                    case TransformPart.Scale:
                        var newScale = ChangeFocusedField(selectedObject.LocalScale, handler);
                        // A zero on any scale axis sets the extra time that holds back Update's
                        // deferred apply.
                        if (newScale.x == 0 || newScale.y == 0 || newScale.z == 0)
                        {
                            _zeroScaleAdditionalTime = ZeroScaleTimeout;
                        }
                        newTransform[newTransform.Count - 1].ScaleDT = newScale;
                        break;
                }
            }

            // Only OnEndEdit's call passes addCommand without addTempCommand. If the snapshot's
            // count differs from the selection's, the snapshot is not used and the command starts
            // from the current state.
            var isClosing = addCommand && !addTempCommand && _startedTransformState.Count == _editorController.SelectedObjects.Count;
            
            var command = _editorController.CreateChangeTransformCommand(isClosing ? _startedTransformState : oldTransform, newTransform, addCommand);
            
            _editorController.ApplyModifyCommand(command);
            // Redraws after applying so the group "-" markers and the unfocused fields show the
            // result.
            Redraw();

            if (isClosing)
            {
                // The snapshot is replaced with the state just before this apply.
                _startedTransformState = oldTransform;
            }

            if (addCommand && addTempCommand)
            {
                // Restarts the 0.66 s window that limits how often interim commands are recorded.
                _timeSinceLastTempCommandSave = Time.unscaledTime;
                _tempCommands.Add(command);
            }
        }

        private void OnStartEdit(TransformPart transformPart, VectorComponentInputField handler)
        {
            // Clears the pending flag so Update does not run an apply left over from an earlier
            // edit before this edit changes anything.
            _changed = false;
            _startedTransformState.Clear();

            foreach (var selectedObject in _editorController.SelectedObjects)
            {
                _startedTransformState.Add(selectedObject.ToLocalTransformDT());
            }
        }
        
        private void OnParentChanged(ParentChangedObjectsEventArgs ea)
        {
            Redraw();
        }
    }
}
