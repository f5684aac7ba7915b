/*
 * Drives placement of a catalogue object. SpawnObject blocks further spawns, switches the editor
 * to the placing tool, creates a spawn-point marker and fills it with an internally spawned
 * instance, first loading the prefab when the project does not have it. Update polls the marker
 * and the static readiness flag and raises the static UnityEvents only on transitions, so UI can
 * listen instead of polling. Objects reported by ProjectData.ObjectSpawned are selected unless
 * they are internal or hierarchy spawns.
 */
using UnityEngine;
using UnityEngine.Events;
using Evvavo.Core;
using Evvavo.Data;
using Evvavo.Models.Data;

namespace Evvavo.DesktopEditor
{
    public class EditorSpawnManager : MonoBehaviour, IDesktopEditorManager
    {
        /// <summary>
        /// Static events shared by every instance. Each one is invoked only when its value actually
        /// changes.
        /// </summary>
        public static readonly UnityEvent IsSpawnBlockedChanged = new UnityEvent();
        public static readonly UnityEvent IsObjectReadyChanged = new UnityEvent();
        public static readonly UnityEvent CanBeSpawnedChanged = new UnityEvent();

        
        public GameObject SpawnPaidObjectWindow;
        
        public GameObject SpawnPointPrefab;
        
        public ObjectPlacing ObjectPlacer;

        private static bool _isSpawnBlocked;
        private static bool _isObjectReady;

        private EditorController _editorController;

        public static bool CanBeSpawned { get; private set; }
        
        public static bool IsSpawnBlocked
        {
            get => _isSpawnBlocked;
            set
            {
                // The early return keeps the event from firing when the same value is assigned
                // again.
                if (_isSpawnBlocked == value) return;
                _isSpawnBlocked = value;
                IsSpawnBlockedChanged?.Invoke();
            }
        }

        /// <summary>
        /// Reads a static flag on ObjectSpawnPointOverride. Update compares it with the cached
        /// _isObjectReady to detect transitions.
        /// </summary>
        private bool IsObjectReady => ObjectSpawnPointOverride.IsObjectReady;


        public void OnStateChange(bool isEditor)
        {
        }

        void Start()
        {
            _editorController = GetComponent<EditorController>();
            // Subscribed in Start and removed in OnDestroy, so the handler lives as long as this
            // component.
            ProjectData.ObjectSpawned += OnSpawnFinish;
        }

        private void OnDestroy()
        {
            ProjectData.ObjectSpawned -= OnSpawnFinish;
        }

        void OnSpawnFinish(ObjectSpawnedEventArgs spawnArgs)
        {
            // Internal spawns, such as the preview here, and hierarchy children are not selected.
            // The selection is no command of its own: the paste, placement or undo that spawned the
            // object records its selection.
            if (spawnArgs.InternalSpawn || spawnArgs.SpawnedByHierarchy) return;
            _editorController.SelectObjects(new System.Collections.Generic.List<ObjectController> {spawnArgs.ObjectController}, true, false);
        }

        private void Update()
        {
            if (IsObjectReady != _isObjectReady)
            {
                _isObjectReady = IsObjectReady;
                IsObjectReadyChanged?.Invoke();
            }

            // While the placer has a spawn point, CanBeSpawned mirrors that spawn point. Without
            // one, it is forced to false once and then left alone.
            if (ObjectPlacer.SpawnPoint)
            {
                if (CanBeSpawned == ObjectPlacer.SpawnPoint.CanBeSpawned) { return; }

                CanBeSpawned = ObjectPlacer.SpawnPoint.CanBeSpawned;
                CanBeSpawnedChanged?.Invoke();
            }
            else if (CanBeSpawned)
            {
                CanBeSpawned = false;
                CanBeSpawnedChanged?.Invoke();
            }
        }

        public bool CanSpawnObject(PrefabObject prefabObject)
        {
            // A paid object under a demo license opens the paid-object window and is refused.
            // Every other case is allowed.
            if (prefabObject.Paid && LicenseInfo.IsDemo)
            {
                SpawnPaidObjectWindow.SetActive(true);
                return false;
            }

            return true;
        }

        public void SpawnObject(PrefabObject prefabObject)
        {
            // Guards against starting a second placement while one is in progress.
            if (IsSpawnBlocked) { return; }
            
            IsSpawnBlocked = true;
            _editorController.ChangeTool(EditorTool.ObjectPlacing);

            int id = prefabObject.Id;

            GameObject objectToSpawnOverride = Instantiate(SpawnPointPrefab);
            ObjectPlacer.ObjectToSpawn = objectToSpawnOverride;

            ObjectSpawnPointOverride spawnPointOverride = objectToSpawnOverride.GetComponent<ObjectSpawnPointOverride>();

            ObjectInfo objectInfo = GameStateData.GetObjectInfo(id);
            PrefabObject objectPrefabObject = objectInfo?.PrefabObject;
            GameObject assetObject = objectInfo?.AssetContainer.GetMainAsset();
            
            // The object spawns at once when its asset is loaded or its PrefabObject is already
            // known. Only when neither exists is the prefab registered in the project structure
            // and loaded asynchronously.
            if (assetObject || assetObject == null && objectPrefabObject != null)
            {
                // The id here is used only for the log line below.
                if (objectPrefabObject != null) id = objectPrefabObject.Id;
                SpawnObject(spawnPointOverride, prefabObject);

                Debug.Log("Spawning existing object: " + id);

                spawnPointOverride.HideView();
                return;
            }

            ProjectData.ProjectStructure.Objects.Add(prefabObject);

            // The marker view is hidden before the loaded object is spawned into it.
            AsyncRunner.Execute(ProjectLoadSystem.LoadPrefabObject(prefabObject), container =>
            {
                spawnPointOverride.HideView();

                SpawnObject(spawnPointOverride, prefabObject);
            });
        }

        private void SpawnObject(ObjectSpawnPointOverride spawnPoint, PrefabObject prefabObject)
        {
            // The marker's current transform becomes the spawn transform, keyed by the prefab id.
            TransformDT transform = spawnPoint.transform.ToTransformDT();

            var transforms = new System.Collections.Generic.Dictionary<int, TransformDT>
            {
                { prefabObject.Id,
                    transform
                }
            };
            ObjectController objectController = ObjectSpawnManager.SpawnObject(new SpawnInitParams
            {
                IdObject = prefabObject.Id,
                IdScene = ProjectData.SceneId,
                Transforms = transforms,
                VariableName = GameStateData.GetValidVarName(GetValidVarName(prefabObject)),
                SpawnGuid = null,
                InternalSpawn = true
            });
            
            // Passing the current mode as both the old and the new value brings the fresh instance
            // in line with the project's game and platform modes.
            objectController.ExecuteSwitchGameModeOnObject(ProjectData.GameMode, ProjectData.GameMode);
            objectController.ExecuteSwitchPlatformModeOnObject(ProjectData.PlatformMode, ProjectData.PlatformMode);

            spawnPoint.SetSpawnedObjectInfo(objectController);
        }

        private static string GetValidVarName(PrefabObject prefabObject)
        {
            // Built from the English name, and then made valid for the scene by
            // GameStateData.GetValidVarName.
            return prefabObject.Name.en.GetPythonName();
        }
    }
}
