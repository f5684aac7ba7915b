/*
 * Coordinates the desktop scene editor as one MonoBehaviour that is kept across scene loads. It
 * owns the selection and the current tool, pivot, space and collider-visualization modes, and
 * raises an event whenever one of them is set. Awake collects the sibling editor managers. On
 * every platform or game mode change, CheckActivity turns them on or off together, depending on
 * whether desktop edit mode is active. SelectObjects builds a SelectObjectCommand instead of
 * assigning the list itself. OnEvent, which receives ObjectSelectedEvent, is where the selection
 * is stored and the gizmo system is told. Before leaving edit mode with unsaved changes, SetMode
 * asks whether to save, discard or cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Desktop.Scripts.DesktopPopup;
using DesktopEditor.Scripts.Utility;
using IngameDebugConsole;
using SmartLocalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using Evvavo.Core;
using Evvavo.Data;
using Evvavo.DesktopEditor.Commands;
using Evvavo.Events;
using Evvavo.Models.Data;
using Varwin;
using Logger = Evvavo.Core.Logger;
using Scene = UnityEngine.SceneManagement.Scene;
using static Desktop.Scripts.DesktopPopup.DesktopPopups;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// Only the six managers named in these attributes are added automatically.
    /// EditorUIConnectionsManager, EditorHighlightManager, EditorProjectionToolManager and
    /// EditorObjectsManager are also fetched in Awake, but they must already be on the same
    /// GameObject.
    /// </summary>
    [RequireComponent(typeof(CursorChanger))]
    [RequireComponent(typeof(EditorHotkeyManager))]
    [RequireComponent(typeof(EditorInputManager))]
    [RequireComponent(typeof(EditorGizmoManager))]
    [RequireComponent(typeof(EditorUIManager))]
    [RequireComponent(typeof(EditorSpawnManager))]
    public class EditorController : MonoBehaviour, IEventReceiver<ObjectSelectedEvent>
    {
        private EditorUIManager _uiManager;
        private EditorHotkeyManager _hotkeyManager;
        private EditorUIConnectionsManager _uiConnectionsManager;

        [HideInInspector] public EditorSpawnManager SpawnManager;
        [HideInInspector] public EditorGizmoManager GizmoManager;
        [FormerlySerializedAs("_highlightManager")] public EditorHighlightManager HighlightManager;
        [HideInInspector] public EditorInputManager InputManager;
        private EditorProjectionToolManager _projectionTool;
        private EditorObjectsManager _objectsManager;

        /// <summary>
        /// SetDesktopEditorMode shows the simplified loading view when the current scene has at
        /// least this many objects: 10 objects show it, 9 do not.
        /// </summary>
        private const int LoadingScreenObjectCountThreshold = 10;
        
        public LogConsole LogConsole;
        
        /// <summary>
        /// Filled in Awake in a fixed order. CheckActivity calls OnStateChange on each entry in
        /// that order.
        /// </summary>
        private IDesktopEditorManager[] _managersList;

        private EditorTool _currentTool = EditorTool.Default;
        private PivotMode _currentPivotMode = PivotMode.Pivot;
        private SpaceMode _currentSpaceMode = SpaceMode.Locale;
        private ColliderVisualizationType _currentColliderVisualizationType = ColliderVisualizationType.None;
        
        /// <summary>
        /// Set to null on deselection. The public getter hands out this same instance, so changing
        /// it in place bypasses the setter and its event.
        /// </summary>
        private List<ObjectController> _selectedObjects = new List<ObjectController>();
        /// <summary>
        /// Rebuilt only by the SelectedObjects setter, so it stays in step with the selection only
        /// while the list is replaced rather than edited in place.
        /// </summary>
        public List<Transform> SelectedObjectsTransform = new List<Transform>();

        /// <summary>
        /// Assigned in Awake, so the most recently woken controller is the one other code reaches.
        /// </summary>
        public static EditorController Instance;

        public bool IsPointerOverUI {get => EditorCanvasEventSystem.IsPointerOverUI; }
        
        /// <summary>
        /// Each of the four mode properties stores the value and raises its change event on every
        /// assignment, even when the value is unchanged. ChangeTool is the only caller that filters
        /// out a repeated value.
        /// </summary>
        public EditorTool CurrentTool
        {
            get => _currentTool;
            set
            {
                _currentTool = value;
                CurrentToolChanged?.Invoke(_currentTool);
            }
        }

        public PivotMode CurrentPivotMode
        {
            get => _currentPivotMode;
            set
            {
                _currentPivotMode = value;
                PivotModeChanged?.Invoke(_currentPivotMode);
            }
        }

        public SpaceMode CurrentSpaceMode
        {
            get => _currentSpaceMode;
            set
            {
                _currentSpaceMode = value;
                SpaceModeChanged?.Invoke(_currentSpaceMode);
            }
        }
        
        public ColliderVisualizationType CurrentColliderVisualizationType
        {
            get => _currentColliderVisualizationType;
            set
            {
                _currentColliderVisualizationType = value;
                ColliderVisualizationTypeChanged?.Invoke(_currentColliderVisualizationType);
            }
        }
        
        /// <summary>
        /// The setter rebuilds SelectedObjectsTransform and raises SelectedObjectsChanged.
        /// Assigning null leaves the transform list empty and passes null to listeners.
        /// </summary>
        public List<ObjectController> SelectedObjects
        {
            get => _selectedObjects;
            private set
            {
                // This is a reference comparison. A new list with the same contents still goes
                // through, rebuilds the transforms and raises the event.
                if (_selectedObjects == value) return;
                _selectedObjects = value;
                SelectedObjectsTransform.Clear();
                if (_selectedObjects != null) 
                    foreach (var sel in _selectedObjects) 
                        SelectedObjectsTransform.Add(sel.gameObject.transform);
                SelectedObjectsChanged?.Invoke(_selectedObjects);
            }
        }

        public event Action<List<ObjectController>> SelectedObjectsChanged;
        public event Action<ObjectController> SelectedObjectModified; 
        public event Action<EditorTool> CurrentToolChanged;
        public event Action<PivotMode> PivotModeChanged;
        public event Action<ColliderVisualizationType> ColliderVisualizationTypeChanged;
        public event Action<SpaceMode> SpaceModeChanged;

        /// <summary>
        /// Compares the active scene's name with "Launcher", ignoring case.
        /// </summary>
        public static bool IsLauncher => SceneManager.GetActiveScene().name.Equals("Launcher", StringComparison.InvariantCultureIgnoreCase);

        /// <summary>
        /// Written by SetupMobileReady once the project structure is available. Until then it reads
        /// false.
        /// </summary>
        public static bool IsMobileReadyProject { get; set; }

        /// <summary>
        /// True only for the Desktop platform combined with Edit game mode. It decides which
        /// managers CheckActivity enables and what ForceUpdateUI passes to the UI manager.
        /// </summary>
        public static bool IsEditor => ProjectData.PlatformMode == PlatformMode.Desktop && ProjectData.GameMode == GameMode.Edit;

        private void Awake()
        {
            Instance = this;
            // A cleared scene drops the selection without an undo command, and the editor's event
            // receivers (EvvavoEditorEvents, woken first, clears them first): this one registers again.
            ProjectData.SceneCleared += () =>
            {
                SelectedObjects = null;
                EvvavoEditorEvents.Subscribe(this);
            };
            // The controller survives scene loads, which is why Start listens for sceneLoaded and
            // sceneUnloaded to refresh the UI and add collider visualizations.
            DontDestroyOnLoad(gameObject);
            _uiManager = GetComponent<EditorUIManager>();
            _hotkeyManager = GetComponent<EditorHotkeyManager>();
            _uiConnectionsManager = GetComponent<EditorUIConnectionsManager>();
            GizmoManager = GetComponent<EditorGizmoManager>();
            SpawnManager = GetComponent<EditorSpawnManager>();
            HighlightManager = GetComponent<EditorHighlightManager>();
            _projectionTool = GetComponent<EditorProjectionToolManager>();
            InputManager = GetComponent<EditorInputManager>();
            _objectsManager = GetComponent<EditorObjectsManager>();
            
            // _uiConnectionsManager is not in this array, so it gets no OnStateChange calls. It is
            // driven only through ChangeTool.
            _managersList = new IDesktopEditorManager[]
            {
                _uiManager,
                _hotkeyManager,
                GizmoManager,
                SpawnManager,
                HighlightManager,
                _projectionTool,
                _objectsManager,
                InputManager
            };

            // The coroutine checks ProjectData.ProjectStructure once per frame until it is
            // non-null.
            StartCoroutine(SetupMobileReady());
        }

        private void Start()
        {
            // These scene hooks are added once in Start, not in OnEnable, so OnDisable does not
            // remove them.
            SceneManager.sceneLoaded += (s,m) =>
            {
                ForceUpdateUI();
            };

            SceneManager.sceneLoaded += AddSceneColliderVisualization;

            SceneManager.sceneUnloaded += (s) =>
            {
                ForceUpdateUI();
            };

            if(!LogConsole)
                LogConsole = FindObjectOfType<LogConsole>();
            
            // The startup sequence is: apply the current platform through CheckActivity, then
            // select the Move tool. Because _currentTool starts as Default, the first
            // ChangeTool(Move) is not skipped. The pivot and space calls always push their mode to
            // the gizmo manager.
            OnPlatformModeChanged(ProjectData.PlatformMode);
            ChangeTool(EditorTool.Move);
            ChangePivotMode(PivotMode.Pivot);
            ChangeSpaceMode(SpaceMode.Locale);
        }

        /// <summary>
        /// Adds a ColliderVisualization to each root object of the loaded scene that has at least
        /// one Collider anywhere below it. These are initialized with -1, whereas spawned objects
        /// get their IdServer.
        /// </summary>
        private static void AddSceneColliderVisualization(Scene scene, LoadSceneMode loadSceneMode)
        {
            foreach (var rootGameObject in scene.GetRootGameObjects())
            {
                Collider[] colliders = rootGameObject.GetComponentsInChildren<Collider>();
                
                if (colliders.Length != 0)
                {
                    rootGameObject.AddComponent<ColliderVisualization>().Init(-1);
                }
            }
        }

        /// <summary>
        /// Runs for every spawned object. Null arguments are ignored, and objects without any
        /// collider get no visualization.
        /// </summary>
        private static void AddColliderVisualization(ObjectSpawnedEventArgs ea)
        {
            if (ea == null)
            {
                return;
            }
            
            Collider[] colliders = ea.ObjectController.RootGameObject.gameObject.GetComponentsInChildren<Collider>();
            
            if (colliders.Length != 0)
            {
                ea.ObjectController.RootGameObject.AddComponent<ColliderVisualization>().Init(ea.ObjectController.IdServer);
            }
        }

        /// <summary>
        /// Re-initializes the first ColliderVisualization found under the wrapper's object with its
        /// current IdServer. It adds none, and does nothing if the object no longer exists or has
        /// no visualization.
        /// </summary>
        private static void UpdateColliderVisualization(Wrapper wrapper)
        {
            GameObject rootGameObject = wrapper.GetGameObject();
            
            if (!rootGameObject)
            {
                return;
            }

            ColliderVisualization colliderVisualization = rootGameObject.GetComponentInChildren<ColliderVisualization>();
            
            if (colliderVisualization)
            {
                colliderVisualization.Init(wrapper.GetObjectController().IdServer);
            }
        }

        private static IEnumerator SetupMobileReady()
        {
            while (ProjectData.ProjectStructure == null)
            {
                yield return null;
            }
            IsMobileReadyProject = ProjectData.ProjectStructure != null && ProjectData.ProjectStructure.MobileReady;
        }

        /// <summary>
        /// Every subscription here is removed in OnDisable. While disabled, the controller ignores
        /// mode changes, saves, deselect requests, spawns and selection events.
        /// </summary>
        private void OnEnable()
        {
            ProjectData.PlatformModeChanged += OnPlatformModeChanged;
            ProjectData.GameModeChanged += OnGameModeChanged;
            ProjectData.OnSave += ShowSaveMessage;
            Helper.OnWrongResponce += ShowSaveError;
            ObjectControllerUtils.DeselectEventHandler += DeselectObject;
            ProjectData.ObjectSpawned += AddColliderVisualization;
            EvvavoCommonMethods.UpdateColliders += UpdateColliderVisualization;
            ProjectData.ObjectInitialSpawnProcessCompleted += OnObjectInitialSpawnProcessCompleted;
            EvvavoEditorEvents.Subscribe(this);
        }

        private void OnDisable()
        {
            ProjectData.PlatformModeChanged -= OnPlatformModeChanged;
            ProjectData.GameModeChanged -= OnGameModeChanged;
            ProjectData.OnSave -= ShowSaveMessage;
            Helper.OnWrongResponce -= ShowSaveError;
            ObjectControllerUtils.DeselectEventHandler -= DeselectObject;
            ProjectData.ObjectSpawned -= AddColliderVisualization;
            EvvavoCommonMethods.UpdateColliders -= UpdateColliderVisualization;
            ProjectData.ObjectInitialSpawnProcessCompleted -= OnObjectInitialSpawnProcessCompleted;
            EvvavoEditorEvents.Unsubscribe(this);
        }

        /// <summary>
        /// The behaviour check runs only when the execution mode is Edit.
        /// </summary>
        private void OnObjectInitialSpawnProcessCompleted()
        {
            if (ProjectData.ExecutionMode == ExecutionMode.Edit)
            {
                StartCoroutine(CheckForBehavioursUpdated());
            }
        }

        /// <summary>
        /// Waits until the end of the frame, then asks the server which objects of this project
        /// have differing behaviours. A null or empty answer changes nothing. In play mode the
        /// affected objects are logged and listed in a popup. Otherwise a popup is offered whose
        /// action saves the scene objects, passing true.
        /// </summary>
        private IEnumerator CheckForBehavioursUpdated()
        {
            yield return new WaitForEndOfFrame();
            AsyncRunner.Execute(GraphQLApi.GetObjectsBehaviours(ProjectData.ProjectId),
                delegate(List<int> differentObjects)
                {
                    if (differentObjects == null)
                    {
                        return;
                    }

                    if (differentObjects.Count == 0)
                    {
                        return;
                    }

                    if (ProjectData.IsPlayMode)
                    {
                        // Example: an answer of [3, 7] with scene objects whose IdObject is 3 and
                        // 5 yields only object 3's localized name. The names are joined with
                        // commas and replace {0} in the localized message.
                        var objectsInScene = GameStateData.GetObjectsInScene().Where(x => differentObjects.Contains(x.IdObject)).Select(x => x.GetLocalizedName());
                        Logger.LogError(LanguageManager.Instance.GetTextValue("SCENE_OBJECTS_HAVE_NOT_SAVED_BEHAVIOURS_CONSOLE").Replace("{0}", string.Join(',', objectsInScene)));
                        ShowClientHasObjectWithWrongBehavioursPopup(differentObjects);
                        return;
                    }

                    ShowSceneObjectsSavedPopup(() => Helper.SaveSceneObjects(true));
                });
        }

        /// <summary>
        /// Uses Unity's null check, so nothing happens while the UI manager is missing or
        /// destroyed.
        /// </summary>
        private void ForceUpdateUI()
        {
            if (_uiManager)
            {
                _uiManager.OnStateChange(IsEditor);
            }
        }
        
        private void OnPlatformModeChanged(PlatformMode platformMode)
        {
            CheckActivity();
        }
        
        private void OnGameModeChanged(GameMode gameMode)
        {
            // Leaving Edit clears the selection through an undoable command before CheckActivity
            // switches the managers off.
            if (gameMode != GameMode.Edit)
            {
                DeselectObject();
            }
            
            CheckActivity();
        }

        /// <summary>
        /// Every manager in _managersList gets OnStateChange, but only six have their enabled flag
        /// toggled. The projection tool and objects manager keep their enabled state.
        /// </summary>
        private void CheckActivity()
        {
            var active = IsEditor;
            foreach (var manager in _managersList)
            {
                manager.OnStateChange(active);
            }
        
            _uiManager.enabled = active;
            _hotkeyManager.enabled = active;
            GizmoManager.enabled = active;
            SpawnManager.enabled = active;
            HighlightManager.enabled = active;
            InputManager.enabled = active;

            // When entering edit mode, the stored tool, pivot and space modes are applied again
            // and the UI is shown. When leaving, the cursor is cleared and the tool cursor is
            // reverted.
            if (active)
            {
                ChangeTool(CurrentTool);
                ChangePivotMode(CurrentPivotMode);
                ChangeSpaceMode(_currentSpaceMode);
                
                Helper.HideUi(false);
            }
            else
            {
                CursorChanger.ClearAndUpdateCursor();
                CursorChanger.RevertToolCursor();
            }
        }

        public bool CanSpawnObject(PrefabObject prefabObject)
        {
            return SpawnManager.CanSpawnObject(prefabObject);
        }
        
        public void SpawnNewObject(PrefabObject prefabObject)
        {
            SpawnManager.SpawnObject(prefabObject);
        }

        /// <summary>
        /// Layouts are rebuilt after undo and redo so that panels reflect the restored state.
        /// </summary>
        public void Undo()
        {
            CommandsManager.Undo();
            _uiManager.RebuildLayouts();
        }

        public void Redo()
        {
            CommandsManager.Redo();
            _uiManager.RebuildLayouts();
        }

        public void Save()
        {
            // Without recorded changes, saving does nothing at all, not even the pre-save event.
            if (!ProjectData.ObjectsAreChanged)
            {
                return;
            }
            // With missing resources the save is not performed; only the pre-save event fires.
            if (GameStateData.IsSceneContainsMissingResourcesOrObjects)
            {
                ProjectData.OnPreSave?.Invoke();
                return;
            }
            // Passes false, whereas the behaviour-check popup calls the same method with true.
            Helper.SaveSceneObjects(false);
        }

        /// <summary>
        /// The "scene saved" message appears only when the log console is active and forceSave is
        /// false.
        /// </summary>
        private void ShowSaveMessage(bool forceSave)
        {
            if (LogConsole.isActiveAndEnabled && !forceSave)
            {
                LogConsole.StartShowMessage(LanguageManager.Instance.GetTextValue("SCENE_SAVED"), Color.white);
            }
        }

        /// <summary>
        /// Besides printing the error in the log console, this opens the debug log window found in
        /// the scene. Both happen only while the console is active.
        /// </summary>
        private void ShowSaveError(string error)
        {
            if (LogConsole.isActiveAndEnabled)
            {
                LogConsole.StartShowErrorMessage(104, error);
                FindObjectOfType<DebugLogManager>().ShowLogWindow();
            }
        }

        /// <summary>
        /// Play and Viewer switch at once when nothing has changed. Otherwise a popup offers Save,
        /// Reset changes or Cancel. Cancel has no action, so the mode stays. Edit clears the fade
        /// block and fades out instantly before switching. Any other game mode is ignored.
        /// </summary>
        private void SetMode(PlatformMode platform, GameMode game)
        {
            if (game == GameMode.Play || game == GameMode.Viewer)
            {
                if (!ProjectData.ObjectsAreChanged)
                {
                    ProjectData.PlatformMode = platform;
                    ProjectData.GameMode = game;
                    UIFadeInOutController.Instance.StartFadeOut();
                    return;
                }
                
                // Both action branches clear the selection and start the fade before assigning the
                // platform and game mode. The no-change branch above assigns the modes first.
                DesktopPopupManager.ShowPopup(DesktopPopupManager.PopupType.ThreeButtons, null, "SET_MODE_SAVE_POPUP_MESSAGE",
                    "SAVE", () =>
                    {
                        Save();
                        // Save refuses a scene with missing resources: the mode stays.
                        if (GameStateData.IsSceneContainsMissingResourcesOrObjects)
                        {
                            return;
                        }
                        
                        SelectObjects(null);
                        UIFadeInOutController.Instance.StartFadeOut();
                        ProjectData.PlatformMode = platform;
                        ProjectData.GameMode = game;
                    },
                    "RESET_CHANGES",
                    () =>
                    {
                        // Discarding changes reloads the scene before switching, so the new mode
                        // starts from the last saved state.
                        Helper.ReloadScene();
                        
                        SelectObjects(null);
                        UIFadeInOutController.Instance.StartFadeOut();
                        ProjectData.PlatformMode = platform;
                        ProjectData.GameMode = game;
                    },
                    "CANCEL", null);
            }
            else
            {
                if (game == GameMode.Edit)
                {
                    UIFadeInOutController.IsBlocked = false;
                    UIFadeInOutController.Instance.InstantFadeOut();
                    
                    ProjectData.PlatformMode = platform;
                    ProjectData.GameMode = game;
                }
            }
        }
        /// <summary>
        /// The mode switch and scene reload run one frame later, after the simplified loading view
        /// has been shown. The view is hidden again at the end of the same callback.
        /// </summary>
        public void SetDesktopEditorMode()
        {
            if (ProjectData.CurrentScene.SceneObjects.Count >= LoadingScreenObjectCountThreshold && LoadingScreen.Instance)
            {
                LoadingScreen.Instance.ShowSimplifiedView();
            }

            AsyncRunner.Execute(ExecuteAfterFrame(() =>
            {
                SetMode(PlatformMode.Desktop, GameMode.Edit);
                ProjectManager.ReloadScene();

                if (LoadingScreen.Instance)
                {
                    LoadingScreen.Instance.HideSimplifiedView();
                }
            }));
        }

        /// <summary>
        /// Yields exactly one frame, then invokes the callback if it is non-null.
        /// </summary>
        private IEnumerator ExecuteAfterFrame(Action callBack)
        {
            yield return null;
            callBack?.Invoke();
        }
        
        /// <summary>
        /// This and the next three methods keep Viewer if the current game mode is Viewer, and
        /// otherwise use Play. Only the target platform differs.
        /// </summary>
        public void SetDesktopPlayerMode()
        {
            SetMode(PlatformMode.Desktop, (ProjectData.GameMode == GameMode.Viewer) ? GameMode.Viewer : GameMode.Play);
        }

        public void SetVRMode()
        {
            SetMode(PlatformMode.VR, (ProjectData.GameMode == GameMode.Viewer) ? GameMode.Viewer : GameMode.Play);
        }

        public void SetNettleDeskMode()
        {
            SetMode(PlatformMode.NettleDesk, (ProjectData.GameMode == GameMode.Viewer) ? GameMode.Viewer : GameMode.Play);
        }

        public void SetARMode()
        {
            SetMode(PlatformMode.AR, (ProjectData.GameMode == GameMode.Viewer) ? GameMode.Viewer : GameMode.Play);
        }

        /// <summary>
        /// Ignored while an input field has focus. Scene template objects are never part of the
        /// selection.
        /// </summary>
        public void SelectAllObjects()
        {
            if (!InputFieldHandler.AnyIsFocused)
            {
                SelectObjects(RemoveEmbeddedObjects(GameStateData.GetObjectsInScene()));
            }
        }
        /// <summary>
        /// Example with A and B selected: Ctrl-clicking C turns [C] into [C, A, B]. The caller's
        /// list itself is extended, and entries already in it are not added twice. The change is
        /// applied through SelectObjectCommand. addToCommands is handed to that command, and
        /// layouts are rebuilt afterwards.
        /// </summary>
        public void SelectObjects(List<ObjectController> objects, bool useModifyKeys = true, bool addToCommands = true)
        {
            if (EventSystem.current)
            {
                EventSystem.current.SetSelectedGameObject(null);
            }

            if (useModifyKeys &&
                (Input.GetKey(KeyCode.LeftControl)
                 || Input.GetKey(KeyCode.RightControl)
                 || Input.GetKey(KeyCode.LeftShift)
                 || Input.GetKey(KeyCode.RightShift)))
            {
                List<ObjectController> selectedObjects = SelectedObjects;
                // Merging happens only when there is a previous selection and a non-null new list.
                // Ctrl with null therefore still deselects everything.
                if (selectedObjects is { Count: > 0 } && objects != null)
                {
                    var previouslySelectedWithoutDuplicate = _selectedObjects.Where(x => !objects.Contains(x)).ToArray();
                    objects.AddRange(previouslySelectedWithoutDuplicate);
                }
            }

            List<ObjectController> selectedObjectsWithoutEmbeddedObjects = RemoveEmbeddedObjects(objects);
            // Because lists compare by reference here, this returns early only when both are null.
            // RemoveEmbeddedObjects returns a new list otherwise, so every non-null request builds
            // a command.
            if (Equals(SelectedObjects, selectedObjectsWithoutEmbeddedObjects))
            {
                return;
            }

            new SelectObjectCommand(SelectedObjects, selectedObjectsWithoutEmbeddedObjects, null, addToCommands).Execute();
            _uiManager.RebuildLayouts();
        }

        /// <summary>
        /// Null stays null, meaning deselect. Otherwise a new list without scene template objects
        /// is returned, even when nothing was removed.
        /// </summary>
        private List<ObjectController> RemoveEmbeddedObjects(List<ObjectController> objects)
        {
            if (objects == null)
            {
                return null;
            }
            
            return objects.Where(o => !o.IsSceneTemplateObject).ToList();
        }
        
        /// <summary>
        /// Deselects through a command, so it can be undone. DeselectSelectedObjects below clears
        /// the list directly, with no command and no gizmo notification.
        /// </summary>
        public void DeselectObject()
        {
            SelectObjects(null);
        }

        public void DeselectSelectedObjects()
        {
            SelectedObjects = null;
        }

        public void OnDeleteKeyPressed()
        {
            if (InputFieldHandler.AnyIsFocused)
            {
                return;
            }
            
            DeleteSelectedObject();
        }

        /// <summary>
        /// The selection is copied before the deselect command runs, so deletion gets the original
        /// objects. The deselect is recorded as an undoable command before the objects are deleted.
        /// </summary>
        public void DeleteSelectedObject()
        {
            if (SelectedObjects is { Count: > 0 })
            {
                // The handler is added once per delete and removes itself on the first
                // ObjectsDeleted it receives.
                ObjectControllerUtils.ObjectsDeleted += DeselectDeletedObjects;
                var objectControllers = new List<ObjectController>(SelectedObjects);
                new SelectObjectCommand(SelectedObjects, new List<ObjectController>(), null, true).Execute();
                ObjectControllerUtils.DeleteObjects(objectControllers);
            }
        }

        private void DeselectDeletedObjects(List<ObjectController> deletedObjects)
        {
            if (SelectedObjects is { Count: > 0 } && deletedObjects != null)
            {
                // Except builds a new list, so the setter passes its reference check and raises
                // SelectedObjectsChanged. Except also drops duplicates.
                SelectedObjects = SelectedObjects.Except(deletedObjects).ToList();
            }

            ObjectControllerUtils.ObjectsDeleted -= DeselectDeletedObjects;
        }

        public void ChangeObjectTransform(
            List<TransformDT> previousTransformState, 
            List<TransformDT> newTransformState,
            bool addCommand = true)
        {
            // The command is null when nothing changed. ApplyModifyCommand still rebuilds layouts
            // and resets the gizmo pivot in that case.
            ICommand command = CreateChangeTransformCommand(previousTransformState, newTransformState, addCommand);
            ApplyModifyCommand(command);
        }

        public void ApplyModifyCommand(ICommand command)
        {
            if (command != null)
            {
                command.Execute();
            }
            
            _uiManager.RebuildLayouts();
            GizmoManager.SetPivotPoint();
        }

        /// <summary>
        /// Both state lists are indexed in parallel with _selectedObjects and must be at least as
        /// long, in the same order. Entries are keyed by object Id, and a repeated Id makes
        /// Dictionary.Add throw. Zero scale values in the new states are adjusted in place before
        /// comparing. Example: with two objects selected and only the second moved, one pair
        /// differs, so a ModifyCommand holding both entries is returned.
        /// </summary>
        public ModifyCommand CreateChangeTransformCommand(List<TransformDT> previousTransformState, List<TransformDT> newTransformState, bool addCommand)
        {
            if (_selectedObjects == null)
            {
                return null;
            }
            
            var previousState = new Dictionary<int, TransformDT>();
            var newState = new Dictionary<int, TransformDT>();
            var withoutChanges = true;
            
            for (var i = 0; i < _selectedObjects.Count; i++)
            {
                previousState.Add(_selectedObjects[i].Id, previousTransformState[i]);
                newTransformState[i].ScaleDT.SetZeroScaleValues();
                newState.Add(_selectedObjects[i].Id, newTransformState[i]);

                if (previousTransformState[i] != newTransformState[i])
                {
                    withoutChanges = false;
                }
            }
            
            // Returns null when there is no selection or when every pair is equal under the !=
            // operator.
            return withoutChanges ? null : new ModifyCommand(_selectedObjects,previousState, newState, null, addCommand);
        }

        /// <summary>
        /// A null list clears the selection and tells the gizmo system to deselect. An empty list
        /// is stored, but nothing is sent to the gizmo system.
        /// </summary>
        public void OnEvent(ObjectSelectedEvent eventArg)
        {
            if (eventArg.SelectedObjects == null)
            {
                SelectedObjects = null;
                GizmoManager.SendDeselectObjectToGizmoSystem();
                return;
            }

            SelectedObjects = eventArg.SelectedObjects;
            
            if (SelectedObjects.Count > 0)
            {
                GizmoManager.SendSelectObjectToGizmoSystem(new ParentChangedObjectsEventArgs()
                {
                    ObjectControllers = eventArg.SelectedObjects
                });
            }
        }

        public void DuplicateObject()
        {
            _objectsManager.DuplicateObjects();
        }

        /// <summary>
        /// While an input field has focus, copy and paste act on the text buffer instead of the
        /// scene objects.
        /// </summary>
        public void Copy()
        {
            if (InputFieldHandler.AnyIsFocused)
            {
                TextBuffer.AddToBuffer();
                return;
            }

            CopyObject();
        }

        public void Paste()
        {
            if (InputFieldHandler.AnyIsFocused)
            {
                TextBuffer.Paste();
                return;
            }

            PasteObject();
        }
        
        public void CopyObject()
        {
            _objectsManager.CopyObjects();
        }

        public void PasteObject()
        {
            _objectsManager.PasteObjects();
        }

        /// <summary>
        /// Example: with Move active, switching to Eye remembers Move. Switching on to HandMMB
        /// keeps Move, because a tool is already remembered. RestoreCurrentTool then returns to
        /// Move. Requests for the current tool are ignored entirely.
        /// </summary>
        public void ChangeTool(EditorTool toolType)
        {
            if (_currentTool == toolType)
            {
                return;
            }

            // Если инструмент временный (Alt и тд)
            if (IsModTool(toolType) || toolType == EditorTool.ObjectPlacing)
            {
                // Если текущий инструмент временный, то нельзя менять запомненный инструмент
                if (!CanBeRestored())
                {
                    SaveCurrentTool();
                }
            }

            // After storing the tool, the gizmo manager, the UI connections manager and the cursor
            // are all updated to it.
            CurrentTool = toolType;
            GizmoManager.ChangeTool(toolType);
            _uiConnectionsManager.ChangeTool(toolType);
        
            CursorChanger.SetToolCursor(toolType);
        }

        /// <summary>
        /// Toggles between Center and Pivot. This and the space toggle below do nothing while an
        /// input field has focus.
        /// </summary>
        public void SwitchPivotMode()
        {
            if (InputFieldHandler.AnyIsFocused)
            {
                return;
            }
            
            ChangePivotMode(PivotMode.Center == CurrentPivotMode ? PivotMode.Pivot : PivotMode.Center);
        }
        
        public void SwitchSpaceMode()
        {
            if (InputFieldHandler.AnyIsFocused)
            {
                return;
            }
            
            ChangeSpaceMode(_currentSpaceMode == SpaceMode.Locale ? SpaceMode.World : SpaceMode.Locale);
        }

        /// <summary>
        /// Unlike the pivot and space toggles, this is not blocked by a focused input field.
        /// </summary>
        public void SwitchColliderVisualizationMode()
        {
            ChangeColliderVisualizationType(_currentColliderVisualizationType.Next());
        }
        
        public void ChangePivotMode(PivotMode mode)
        {
            CurrentPivotMode = mode;

            // The gizmo manager receives true for Center and false for Pivot.
            GizmoManager.ChangePivotMode(CurrentPivotMode == PivotMode.Center);
        }

        public void ChangeSpaceMode(SpaceMode mode)
        {
            CurrentSpaceMode = mode;

            // The gizmo manager receives true for World and false for Locale.
            GizmoManager.ChangeSpaceMode(CurrentSpaceMode == SpaceMode.World);
        }

        /// <summary>
        /// Only the property is set. Unlike pivot and space, no gizmo call is made, and listeners
        /// of ColliderVisualizationTypeChanged react instead.
        /// </summary>
        public void ChangeColliderVisualizationType(ColliderVisualizationType type)
        {
            CurrentColliderVisualizationType = type;
        }

        // Если назначается временный инструмент, который можно востановить, запоминаю текущий
        private EditorTool _lastUsedTool = EditorTool.None;

        /// <summary>
        /// The four tools that count as temporary. ChangeTool also treats ObjectPlacing as
        /// temporary, but SaveCurrentTool will still remember it as a tool to restore.
        /// </summary>
        readonly List<EditorTool> _modTools = new List<EditorTool>()
        {
            EditorTool.Eye,
            EditorTool.EyeAlt,
            EditorTool.HandMMB,
            EditorTool.Magnify
        };

        /// <summary>
        /// Returns the same list instance, not a copy.
        /// </summary>
        public List<EditorTool> ModTools => _modTools;
        public void SaveCurrentTool()
        {
            // A temporary tool is never remembered as the one to return to.
            if (IsModTool(_currentTool) == false)
            {
                _lastUsedTool = _currentTool;
            }
        }

        public bool IsModTool(EditorTool tool)
        {
            return _modTools.Contains(tool);
        }
        
        /// <summary>
        /// If nothing is remembered, this switches to EditorTool.None. The remembered tool is reset
        /// afterwards in either case.
        /// </summary>
        public void RestoreCurrentTool()
        {
            ChangeTool(_lastUsedTool);
            _lastUsedTool = EditorTool.None;
        }

        public bool CanBeRestored()
        {
            return _lastUsedTool != EditorTool.None;
        }
    }
    
    /// <summary>
    /// Carries the new selection to OnEvent, where a null list means deselect. NullEvent is the
    /// default value with a null list. Create stores the given list reference without copying it.
    /// </summary>
    public struct ObjectSelectedEvent : IEvent
    {
        public List<ObjectController> SelectedObjects;
        public static readonly ObjectSelectedEvent NullEvent = new ObjectSelectedEvent();

        public static ObjectSelectedEvent Create(List<ObjectController> objects)
        {
            return new ObjectSelectedEvent()
            {
                SelectedObjects = objects
            };
        }
    }
}
