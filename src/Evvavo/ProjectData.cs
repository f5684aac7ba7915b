using System;
using System.Collections.Generic;
using Evvavo.Data.ServerData;

namespace Evvavo
{
    /// <summary>
    /// The state of the open project: which scene, and the game and platform mode it runs in.
    /// </summary>
    public static class ProjectData
    {
        private static GameMode _gameMode = GameMode.Edit;
        private static PlatformMode _platformMode = PlatformMode.Desktop;

        public static event Action<GameMode> GameModeChanged;
        public static event Action<PlatformMode> PlatformModeChanged;
        public static event Action<ObjectSpawnedEventArgs> ObjectSpawned;
        public static event Action<PlatformMode> PlatformModeChanging;

        /// <summary>
        /// The project's library objects were replaced by other versions.
        /// </summary>
        public static event Action LibraryItemsReplaced;

        public static bool IsDesktopEditor => PlatformMode == PlatformMode.Desktop && GameMode == GameMode.Edit;

        public static int ProjectId { get; set; }
        public static int SceneId { get; set; }
        public static ProjectStructure ProjectStructure { get; set; }
        public static int ProjectConfigurationId { get; set; }
        public static Scene CurrentScene => ProjectStructure?.Scenes.GetProjectScene(SceneId);

        /// <summary>
        /// Setting another mode tells every spawned object's mode subscribers, then the listeners.
        /// </summary>
        public static GameMode GameMode
        {
            get => _gameMode;
            set
            {
                GameMode oldMode = _gameMode;
                if (oldMode == value)
                {
                    return;
                }

                _gameMode = value;
                foreach (ObjectController controller in GameStateData.GetObjectsInScene())
                {
                    controller.ExecuteSwitchGameModeOnObject(value, oldMode);
                }

                GameModeChanged?.Invoke(value);
            }
        }

        public static PlatformMode PlatformMode
        {
            get => _platformMode;
            set
            {
                if (_platformMode == value)
                {
                    return;
                }

                PlatformModeChanging?.Invoke(value);
                _platformMode = value;
                PlatformModeChanged?.Invoke(value);
            }
        }

        public static void OnObjectSpawned(ObjectController controller, bool internalSpawn = false)
        {
            ObjectSpawned?.Invoke(new ObjectSpawnedEventArgs { ObjectController = controller, InternalSpawn = internalSpawn });
        }

        // The events that the client's popups show: the server's and the launcher's notices
        // about the open project, which no backend sends here.

        public static event Action ProjectRemoved;
        public static event Action CurrentSceneRemoved;
        public static event Action CurrentSceneTemplateChanged;
        public static event Action CurrentSceneObjectsChanged;
        public static event Action MobileReadyChanged;
        public static event Action ProjectReloaded;
        public static event Action SceneIsBackedUp;

        /// <summary>
        /// Asked before another project is launched over the open one; any false answer keeps it.
        /// </summary>
        public static event Func<bool> ProjectLaunchConfirmed;
        public static event Action<bool> UIOverlapStatusChanged;

        /// <summary>
        /// A popup now covers the scene, or no longer does.
        /// </summary>
        public static void OnUIOverlapStatusChanged(bool isOverlapped) => UIOverlapStatusChanged?.Invoke(isOverlapped);

        // The editor's members.

        public static event Action SceneCleared;
        public static event Action SceneLoaded;
        public static event Action SceneObjectsChanged;
        public static event Action SceneChanged;
        public static event Action ObjectInitialSpawnProcessCompleted;
        public static event Action<ParentChangedObjectsEventArgs> ParentChangedObjects;
        public static event Action<DeleteObjectEventArgs> DeletingObject;

        /// <summary>
        /// After a save, with whether it was forced; before a save that needs the missing content
        /// resolved first.
        /// </summary>
        public static Action<bool> OnSave;
        public static Action OnPreSave;

        /// <summary>
        /// The project file the start opened; a save writes it.
        /// </summary>
        public static string ProjectFile { get; set; }

        public static ExecutionMode ExecutionMode { get; set; }

        /// <summary>
        /// The scene has changes that are not saved yet.
        /// </summary>
        public static bool ObjectsAreChanged { get; set; }

        public static bool ObjectsAreLoaded { get; set; }

        /// <summary>
        /// The number of the library's objects, as the library reports it.
        /// </summary>
        public static int ObjectsCount { get; set; }

        public static int SelectedObjectIdToSpawn { get; set; }

        public static bool IsMultiplayerSceneActive { get; set; }

        public static bool IsPlayMode => GameMode == GameMode.Play || GameMode == GameMode.Viewer;

        public static void OnSceneObjectsChanged() => SceneObjectsChanged?.Invoke();

        public static void OnSceneChanged() => SceneChanged?.Invoke();

        public static void OnParentChangedObjects(List<ObjectController> objectControllers)
        {
            ParentChangedObjects?.Invoke(new ParentChangedObjectsEventArgs { ObjectControllers = objectControllers });
        }

        public static void OnDeletingObject(ObjectController controller)
        {
            DeletingObject?.Invoke(new DeleteObjectEventArgs { ObjectController = controller });
        }

        /// <summary>
        /// The scene's objects are spawned: the scene counts as loaded.
        /// </summary>
        public static void OnSceneLoaded()
        {
            ObjectsAreLoaded = true;
            SceneLoaded?.Invoke();
            ObjectInitialSpawnProcessCompleted?.Invoke();
        }

        public static void OnSceneCleared()
        {
            ObjectsAreLoaded = false;
            SceneCleared?.Invoke();
        }

        public static bool IsLinux() => OperatingSystem.IsLinux();
        public static void OnLibraryItemsReplaced() => LibraryItemsReplaced?.Invoke();
    }
}
