/*
 * Keeps an inspector header in sync with the editor's current selection: name, variable name, ID,
 * type, icon and four tri-state toggles. Selection changes, saves and reparenting of any selected
 * object all lead to Redraw, which swaps the held selection, resets every field and refills it.
 * Toggle clicks and name edits do not change objects directly; they build commands and hand them
 * Redraw or a name callback. The callbacks then raise NameChanged or VariableNameChanged.
 * Listeners are attached in OnEnable and removed in OnDisable, and Awake ties the component's
 * enabled state to edit mode.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using JetBrains.Annotations;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Battlehub.UIControls;
using Evvavo.DesktopEditor.Commands;

namespace Evvavo.DesktopEditor.UI
{
    public class InspectorHeaderHandler : MonoBehaviour
    {
        /// <summary>
        /// Seconds that must pass after a rename before another keystroke triggers a rename. For
        /// example, after a rename at 10.0, typing at 10.2 does nothing and typing at 10.4 renames
        /// again.
        /// </summary>
        private const float SaveNameTime = 0.35f;

        [SerializeField] private TMP_InputField _nameInputField;
        [SerializeField] private Image _iconImage;
        [SerializeField] private TMP_Text _idText;
        [SerializeField] private TMP_Text _typeText;
        [SerializeField] private Sprite _emptySelectedObjectSprite;
        [SerializeField] private InspectorToggleButton _enableInBlocklyEditorToggle;
        [SerializeField] private InspectorToggleButton _lockedToggle;
        [SerializeField] private InspectorToggleButton _activityToggle;
        [SerializeField] private InspectorToggleButton _selectableToggle;
        [SerializeField] private TMP_InputField _varNameInputField;
        [SerializeField] private Button _copyVarNameButton;

        /// <summary>
        /// Holds the Time.time at which OnNameEndEdit last issued a rename, not an interval. It
        /// starts at 0, so typing after the first 0.35 s of play renames right away.
        /// </summary>
        private float _timeSinceLastNameEdit;
        private EditorController _editorController;
        private List<ObjectController> _selectedObjects;
        public event Action<ObjectController, string> NameChanged;
        public event Action<ObjectController, string> VariableNameChanged;

        /// <summary>
        /// The setter moves ParentChanged subscriptions from the old list to the new one. Because
        /// assigning the same instance returns early, objects added to or removed from that list in
        /// place never gain or lose a subscription.
        /// </summary>
        [CanBeNull]
        private List<ObjectController> SelectedObjects
        {
            get => _selectedObjects;
            set
            {
                // Skip if the same list instance is assigned again
                if (_selectedObjects == value)
                    return;

                // Unsubscribe from the previously selected objects
                if (_selectedObjects != null)
                {
                    foreach (var controller in _selectedObjects)
                        controller.ParentChanged -= OnLastControllerParentChanged; // Unsubscribe before assignment
                }

                _selectedObjects = value;

                // Subscribe to the newly selected objects
                if (_selectedObjects != null)
                {
                    foreach (var controller in _selectedObjects)
                        controller.ParentChanged += OnLastControllerParentChanged; // Subscribe after assignment
                }
            }
        }


        /// <summary>
        /// Rich text is turned off so that typed angle-bracket tags stay literal text in names. The
        /// GameModeChanged handler enables the component only in Edit mode, which runs OnEnable or
        /// OnDisable and so attaches or detaches every listener.
        /// </summary>
        private void Awake()
        {
            _editorController = GetComponentInParent<EditorController>();
            ProjectData.GameModeChanged += (mode) =>
            {
                enabled = ProjectData.GameMode == GameMode.Edit;
            };

            _activityToggle.StateChanged += ToggleObjectActivity;
            _enableInBlocklyEditorToggle.StateChanged += ToggleEnableInLogicEditor;
            _lockedToggle.StateChanged += ToggleLockChildren;
            _selectableToggle.StateChanged += SelectableToggle;
            _nameInputField.richText = false;
            _varNameInputField.richText = false;
        }

        /// <summary>
        /// Each toggle handler ignores a null state, which is the mixed value Redraw can set. Each
        /// one passes Redraw to its command so the header can be rebuilt from the objects.
        /// </summary>
        private void ToggleObjectActivity(object value)
        {
            if (SelectedObjects == null || value == null)
                return;

            new SetObjectActivityCommand(SelectedObjects, (bool)value, Redraw).Execute();
        }

        private void ToggleLockChildren(object value)
        {
            if (SelectedObjects == null || value == null)
                return;

            new LockHierarchyCommand(SelectedObjects, (bool)value, Redraw).Execute();
        }

        private void ToggleEnableInLogicEditor(object value)
        {
            if (SelectedObjects == null || value == null)
                return;

            // Only objects that GameStateData does not report as locked go into the command; if
            // every object is locked, an empty list is passed.
            new EnableInLogicEditorCommand(SelectedObjects.Where(x => !GameStateData.ObjectIsLocked(x.IdServer)).ToList(), (bool) value, Redraw).Execute();
        }

        private void SelectableToggle(object value)
        {
            if (SelectedObjects == null || value == null)
                return;

            new ChangeSelectabilityCommand(SelectedObjects, (bool)value, Redraw).Execute();
        }

        /// <summary>
        /// Reparenting a selected object can change whether the lock toggle is allowed, so the
        /// header is redrawn. The setter ignores the reassignment because it is the same list.
        /// </summary>
        private void OnLastControllerParentChanged()
        {
            Redraw(SelectedObjects);
        }

        /// <summary>
        /// Changes made while the component was disabled were missed, so the header is reset and
        /// then redrawn from the controller's current selection, if any.
        /// </summary>
        private void OnEnable()
        {
            ResetHeader();

            _nameInputField.onValueChanged.AddListener(OnNameChanged);
            _varNameInputField.onValidateInput += OnVariableNameValidate;

            if (_editorController)
            {
                _editorController.SelectedObjectsChanged += OnEditorControllerSelectedObjectChanged;

                if (_editorController.SelectedObjects != null && _editorController.SelectedObjects.Count > 0)
                    Redraw(_editorController.SelectedObjects);
            }
            
            ProjectData.OnSave += OnSave;
            ProjectData.OnPreSave += OnPreSave;
            
            HierarchyInputField.HierarchyObjectRenamed += OnObjectRenamedFromHierarchy;
        }

        private void OnDisable()
        {
            _nameInputField.onValueChanged.RemoveListener(OnNameChanged);
            _varNameInputField.onValidateInput -= OnVariableNameValidate;
            if (_editorController)
            {
                _editorController.SelectedObjectsChanged -= OnEditorControllerSelectedObjectChanged;
            }

            ProjectData.OnSave -= OnSave;
            ProjectData.OnPreSave -= OnPreSave;
            
            HierarchyInputField.HierarchyObjectRenamed -= OnObjectRenamedFromHierarchy;
        }
        
        /// <summary>
        /// A change arriving inside the SaveNameTime window is not committed here. It waits for a
        /// later keystroke, an end-edit call or the pre-save commit.
        /// </summary>
        private void OnNameChanged(string value)
        {
            if (UnityEngine.Time.time - _timeSinceLastNameEdit > SaveNameTime)
                OnNameEndEdit();
        }
        
        /// <summary>
        /// After a save, the header is refilled from the controller's selection so it shows the
        /// saved values; a null or empty selection is skipped.
        /// </summary>
        private void OnSave(bool forceSave)
        {
            if (_editorController.SelectedObjects == null ||
                _editorController.SelectedObjects != null && _editorController.SelectedObjects.Count <= 0)
                return;
            Redraw(_editorController.SelectedObjects);
        }

        /// <summary>
        /// Pending text in both input fields is committed through the same end-edit paths, after
        /// the controller's SelectObjects call.
        /// </summary>
        private void OnPreSave()
        {
            _editorController.SelectObjects(null, true, true);
            OnNameEndEdit();
            OnVarNameEndEdit();
        }

        private void OnObjectRenamedFromHierarchy(ObjectController objectController)
        {
            _nameInputField.SetTextWithoutNotify(objectController.Name);
        }

        /// <summary>
        /// The argument is ignored and the controller's own selection is read. An empty selection
        /// clears SelectedObjects, which drops the ParentChanged subscriptions, and blanks the
        /// header.
        /// </summary>
        private void OnEditorControllerSelectedObjectChanged(List<ObjectController> objController)
        {
            if (_editorController.SelectedObjects != null && _editorController.SelectedObjects.Any())
            {
                Redraw(_editorController.SelectedObjects);
            }
            else
            {
                SelectedObjects = null;
                ResetHeader();
            }
        }
        
        /// <summary>
        /// The new selection is assigned first so that the toggle and name handlers act on it.
        /// ResetHeader then supplies defaults for every field the steps below leave untouched.
        /// </summary>
        private void Redraw(List<ObjectController> selectedObjects)
        {
            SelectedObjects = selectedObjects;

            ResetHeader();

            if (selectedObjects == null || selectedObjects.Count == 0)
                return;

            // Each toggle shows true when all objects have the flag, false when none do, and null
            // when mixed. For example, three objects with two active give null.
            _activityToggle.SetState(selectedObjects.TrueForAll(x => x.ActiveSelf) ? true : selectedObjects.TrueForAll(x => !x.ActiveSelf) ? (bool?) false : null);

            _enableInBlocklyEditorToggle.SetState(selectedObjects.TrueForAll(x => x.EnableInLogicEditor) ? true : selectedObjects.TrueForAll(x => !x.EnableInLogicEditor) ? (bool?) false : null);

            _lockedToggle.SetState(selectedObjects.TrueForAll(x => x.LockChildren) ? true : selectedObjects.TrueForAll(x => !x.LockChildren) ? (bool?) false : null);

            _selectableToggle.SetState(selectedObjects.TrueForAll(x => x.SelectableInEditor) ? true : selectedObjects.TrueForAll(x => !x.SelectableInEditor) ? (bool?) false : null);

            var controllersWithParents = selectedObjects.Where(x => x.Parent != null).ToList();

            _nameInputField.interactable = selectedObjects.TrueForAll(x => !x.IsVirtualObject);

            _activityToggle.Interactable = IsFieldInteractable(selectedObjects);
            _varNameInputField.interactable = selectedObjects.Count == 1 && !selectedObjects.First().IsVirtualObject;
            _copyVarNameButton.interactable = _varNameInputField.interactable;
            
            if (selectedObjects.Count == 0)
            {
                _varNameInputField.SetTextWithoutNotify("");
            }
            else if(selectedObjects.Count == 1 && !selectedObjects.First().IsVirtualObject)
            {
                _varNameInputField.SetTextWithoutNotify(selectedObjects.First().VariableName);
            }
            else if(selectedObjects.First().IsVirtualObject)
            {
                _varNameInputField.SetTextWithoutNotify("-");
            }
            _enableInBlocklyEditorToggle.Interactable = IsFieldInteractable(selectedObjects) && selectedObjects.Any(x => !GameStateData.ObjectIsLocked(x.IdServer));
            // Locking is allowed when no selected object has a parent, or when every object's
            // LockParent is also selected, or when none of the parents already locks its children.
            _lockedToggle.Interactable = IsFieldInteractable(selectedObjects) && (controllersWithParents.Count == 0
                                         || selectedObjects.TrueForAll(x => selectedObjects.Contains(x.LockParent))
                                         || !controllersWithParents.Any(x => x.Parent.LockChildren));

            _selectableToggle.Interactable = true;

            var firstController = selectedObjects.First();

            // With one object, the name, ID, type and icon are filled in. With several, only the
            // name field changes, and ID, type and icon keep their reset values.
            if (selectedObjects.Count == 1)
            {
                _nameInputField.SetTextWithoutNotify(firstController.Name);
                _nameInputField.textComponent.UpdateMeshPadding();
                _idText.text = $"ID: {firstController.Id}";
                _typeText.text = "OBJECT_NAME".Localize() + ": " + firstController.GetLocalizedName();

                _iconImage.sprite = GameStateData.GetObjectIcon(firstController.IdObject);
            }
            else
            {
                UpdateNameField();
            }
        }
        /// <summary>
        /// Fields are interactable only if no selected object is embedded, a scene template object
        /// or virtual. An empty list would pass, but Redraw returns before reaching it.
        /// </summary>
        private static bool IsFieldInteractable(List<ObjectController> selectedObjects  ) => 
            selectedObjects.TrueForAll(x => !x.IsEmbedded && !x.IsSceneTemplateObject && !x.IsVirtualObject);

        /// <summary>
        /// Puts the header into a blank, non-interactable state.
        /// </summary>
        private void ResetHeader()
        {
            _nameInputField.SetTextWithoutNotify(string.Empty);
            _idText.text = "ID:";
            _typeText.text = "OBJECT_NAME".Localize() + ": ";
            _iconImage.sprite = _emptySelectedObjectSprite;

            _activityToggle.SetState(false);
            _activityToggle.Interactable = false;

            _enableInBlocklyEditorToggle.SetState(false);
            _enableInBlocklyEditorToggle.Interactable = false;

            _lockedToggle.SetState(false);
            _lockedToggle.Interactable = false;

            _selectableToggle.SetState(false);
            _selectableToggle.Interactable = false;
            _nameInputField.interactable = false;

            _copyVarNameButton.interactable = false;
            _varNameInputField.interactable = false;
            _varNameInputField.SetTextWithoutNotify("");
        }

        /// <summary>
        /// Copies the variable name to the system clipboard only when it contains non-whitespace
        /// text.
        /// </summary>
        public void OnVarNameCopyButtonClicked()
        {
            if (!string.IsNullOrWhiteSpace(_varNameInputField.text))
            {
                GUIUtility.systemCopyBuffer = _varNameInputField.text;
            }
        }

        /// <summary>
        /// Only the first object's name is compared, so with names "A" and "B" and "A" typed,
        /// nothing is renamed. If the command is invalid and the field has lost focus, the field
        /// reverts to the selection's name; while focused, the typed text is left alone.
        /// </summary>
        public void OnNameEndEdit()
        {
            if (SelectedObjects == null || SelectedObjects.First().Name == _nameInputField.text)
                return;
            _timeSinceLastNameEdit = Time.time;
            var command = new RenameObjectCommand(SelectedObjects, _nameInputField.text, OnNameChangedCallback, null);
            command?.Execute();   
            if (!command.IsValid && !_nameInputField.isFocused)
            {
                UpdateNameField();
            }
        }

        /// <summary>
        /// If the command stored a name different from the typed text, the field is rewritten to
        /// match. Listeners receive the name the controller actually holds.
        /// </summary>
        private void OnNameChangedCallback(ObjectController controller)
        {
            if (_nameInputField.text != controller.Name)
            {
                UpdateNameField();
            }
            NameChanged?.Invoke(controller, controller.Name);
        }

        /// <summary>
        /// Only the first selected object is renamed. Afterwards the field is always reset to that
        /// object's variable name, so a rejected name reverts immediately.
        /// </summary>
        public void OnVarNameEndEdit()
        {
            if (SelectedObjects == null || SelectedObjects.First().VariableName == _varNameInputField.text)
                return;
            var firstController = SelectedObjects.First();
            ICommand command = new ChangeVarNameObjectCommand(firstController, _varNameInputField.text, OnVarNameChangedCallback, null);
            command?.Execute();
            _varNameInputField.SetTextWithoutNotify(firstController.VariableName);
        }
        
        private void OnVarNameChangedCallback(ObjectController objectController)
        {
            if (_varNameInputField.text != objectController.VariableName)
            {
                _varNameInputField.SetTextWithoutNotify(objectController.VariableName);
            }
            VariableNameChanged?.Invoke(objectController, objectController.VariableName);
        }

        /// <summary>
        /// Every keystroke in either field marks the scene as changed, whether or not a rename is
        /// committed.
        /// </summary>
        public void OnNameValueChanged(string input)
        {
            ProjectData.OnSceneChanged();
        }

        public void OnVarNameValueChanged(string input)
        {
            ProjectData.OnSceneChanged();
        }

        /// <summary>
        /// Requires a non-empty selection, because First throws otherwise. For example, "Box" and
        /// "Box" show "Box", while "Box" and "Ball" show "-".
        /// </summary>
        private void UpdateNameField()
        {
            var firstController = _selectedObjects.First();

            bool namesAreEqual = _selectedObjects.All(objectController => objectController.Name == firstController.Name);
            _nameInputField.SetTextWithoutNotify(namesAreEqual ? firstController.Name : "-");
        }

        /// <summary>
        /// Returning '\0' rejects the typed character. Only ASCII letters, digits and underscore
        /// pass, and a digit is refused as the first character. So typing "1" into an empty field
        /// is rejected, while "a1" is accepted.
        /// </summary>
        private char OnVariableNameValidate(string text, int charIndex, char addedChar)
        {
            if (!IsValidVariableChar(addedChar))
                return '\0';

            if (text.Length == 0 || charIndex == 0)
            {
                if (Char.IsDigit(addedChar))
                    return '\0';
            }

            return addedChar;
        }

        private static bool IsValidVariableChar(char c)
        {
            return (c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c >= '0' && c <= '9' || c == '_');
        }
    }
}
