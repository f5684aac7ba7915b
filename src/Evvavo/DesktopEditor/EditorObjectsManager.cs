/*
 * Keeps a clipboard of spawn parameters for the editor's copy, paste and duplicate actions, and
 * turns object delete requests into undoable commands. Copy flattens the usable selected objects
 * and their descendants into SpawnInitParams with fresh instance ids. Paste renumbers those
 * entries again when any id is already in the scene, re-parents the top-level ones under the first
 * selected object's parent and runs a SpawnCommand. Duplicate builds such a list straight from the
 * selection and spawns it. For paste and duplicate, a counter holds the number of expected spawns,
 * and a handler on ProjectData.ObjectSpawned collects each spawned controller until the counter
 * reaches zero, then unsubscribes and selects the group. StateChanged fires after each of the
 * three actions so listeners can re-read CanCopy and CanPaste.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SmartLocalization;
using UnityEngine;
using Evvavo.Data;
using Evvavo.DesktopEditor;
using Evvavo.DesktopEditor.Commands;
using Evvavo.Models.Data;
using Evvavo.Public;

namespace Evvavo.DesktopEditor
{
    public class EditorObjectsManager : MonoBehaviour, IDesktopEditorManager
    {
        /// <summary>
        /// Controllers reported by ObjectSpawned during the current paste or duplicate. They are
        /// handed to SelectObjects once the group is complete, and the list is cleared at the start
        /// of each copy, paste and duplicate.
        /// </summary>
        private readonly List<ObjectController> _spawnedObjects = new List<ObjectController>();
        /// <summary>
        /// Clipboard filled by CopyObjects. PasteObjects edits these same entries in place (ids,
        /// parent ids, indexes, Duplicated), so later pastes start from the values the previous
        /// paste left.
        /// </summary>
        private List<SpawnInitParams> _spawnParams = new List<SpawnInitParams>();
        /// <summary>
        /// Starts with an empty handler so the bare StateChanged() calls below work with no
        /// subscribers.
        /// </summary>
        public event Action StateChanged = () => {};
        
        private EditorController _editorController;
        /// <summary>
        /// Looked up once on this GameObject and cached. Unity's null check makes it look up again
        /// if the cached component was destroyed.
        /// </summary>
        private EditorController EditorController
        {
            get
            {
                if (!_editorController)
                {
                    _editorController = GetComponent<EditorController>();
                }

                return _editorController;
            }
        }
        
        private LogConsole _logConsole;

        /// <summary>
        /// Searches the whole scene on first use, then reuses the result until that object is
        /// destroyed.
        /// </summary>
        private LogConsole LogConsole
        {
            get
            {
                if (!_logConsole)
                {
                    _logConsole = FindObjectOfType<LogConsole>();
                }

                return _logConsole;
            }
        }
        
        private List<ObjectController> SelectedObjects => EditorController.SelectedObjects;

        /// <summary>
        /// Number of ObjectSpawned reports still awaited before a group handler selects what was
        /// spawned. Each report decrements it, and selection happens only when it reaches exactly
        /// zero.
        /// </summary>
        private int _spawnedObjectsCount;

        /// <summary>
        /// True only when at least one selected object passes FilterAvailableForSpawn, so a
        /// selection made only of embedded, virtual or id-0 objects cannot be copied.
        /// </summary>
        public bool CanCopy => SelectedObjects != null && SelectedObjects.Count > 0 && FilterAvailableForSpawn(SelectedObjects).Count > 0;
        public bool CanPaste => _spawnParams != null && _spawnParams.Count > 0;

        private TransformDT _copyTransformData;

        private TransformDT _duplicateTransformData;

        private TransformDT _targetTransformData;


        private void Awake()
        {
            // The event is static, so the matching unsubscribe in OnDestroy keeps a destroyed
            // manager from handling further requests.
            ObjectControllerUtils.ObjectsDeleteRequest += OnObjectsDeleteRequest;
        }

        /// <summary>
        /// Runs every delete request through a DeleteCommand and always reports it handled. The
        /// first callback reselects the deleted objects by id through ReturnSelectedObjects, and
        /// the second clears the selection.
        /// </summary>
        private bool OnObjectsDeleteRequest(List<ObjectController> objects)
        {
            // The projection is lazy: the ids are read from the objects list only when
            // ReturnSelectedObjects enumerates it.
            var oldSelectedObjects = objects?.Select(a => a.Id);
            ICommand command = new DeleteCommand(objects, () =>
            {
                StartCoroutine(ReturnSelectedObjects(oldSelectedObjects));
            }, () =>
            {
                EditorController.SelectObjects(null, false, false);
            });
            command.Execute();

            return true;
        }

        /// <summary>
        /// Waits until the project reports its objects loaded, then until the end of that frame,
        /// before looking the ids up in the scene and selecting them without recording a command.
        /// </summary>
        private IEnumerator ReturnSelectedObjects(IEnumerable<int> oldSelectedObjectsIds)
        {
            yield return new WaitWhile(() => !ProjectData.ObjectsAreLoaded);
            yield return new WaitForEndOfFrame();
            var objectsByInitParams = oldSelectedObjectsIds?.Select(GameStateData.GetObjectControllerInSceneById);
            EditorController.SelectObjects(objectsByInitParams?.ToList(), false, false);
        }

        public void CopyObjects()
        {
            if (!CanCopy) { return; }

            List<ObjectController> objectsForCopy = FilterAvailableForSpawn(SelectedObjects);

            if (objectsForCopy.Count == 0) return;

            // The old list is emptied before the reference is replaced by the new list from
            // CopyGroupObjects.
            _spawnParams.Clear();
            _spawnParams = CopyGroupObjects(objectsForCopy);
            _spawnedObjectsCount = _spawnParams.Count;
            _spawnedObjects.Clear();

            StateChanged();
            
            LogConsole.StartShowMessage(LanguageManager.Instance.GetTextValue("OBJECT_WAS_COPIED"), Color.white);
        }

        public void PasteObjects()
        {
            _spawnedObjects.Clear();

            if (_spawnParams.Count == 0) return;

            // Renumbering happens only when some stored id is already present in the scene. This
            // is the case when the same clipboard is pasted a second time, because the first paste
            // spawned objects with those ids.
            bool shouldBeUpdated = _spawnParams.Count(spawnParam => GameStateData.HasObjectOnScene(spawnParam.IdInstance)) > 0;

            if (shouldBeUpdated)
            {
                UpdateIndexesOnSpawnParams(_spawnParams);
            }

            // The first selected object's parent becomes the paste target. With nothing selected,
            // or with a root object selected, parentId is null and the roots go to the scene root.
            ObjectController parent = SelectedObjects == null || SelectedObjects.Count == 0 ? null : SelectedObjects[0].Parent;
            int? parentId = parent?.Id;

            List<SpawnInitParams> rootObjects = new List<SpawnInitParams>(); 
            // Every entry is marked Duplicated. Roots are entries with no parent or whose parent
            // is not in the clipboard. For example, if child C was copied without its parent A, C
            // still carries A's id as ParentId, but A is absent, so C is treated as a root.
            foreach (var spawnParam in _spawnParams)
            {
                spawnParam.Duplicated = true;
                if (spawnParam.ParentId == null)
                {
                    rootObjects.Add(spawnParam);
                    continue;
                }

                if (_spawnParams.Where(par => par.IdInstance == spawnParam.ParentId).Count() == 0)
                {
                    rootObjects.Add(spawnParam);
                }
            }

            // Roots are appended after the last existing sibling; with a max index of 4 and two
            // roots, they get 5 and 6. In an empty scene they get 0 and 1.
            int rootIndex = parent != null ? parent.Children.Max(a => a.Index) : 
                GameStateData.GetRootObjectsScene().Select(a => a.Index).DefaultIfEmpty(-1).Max();

            for (int i = 0; i < rootObjects.Count; i++)
            {
                // Only roots are re-indexed and re-parented. Nested entries keep the ParentId that
                // points at their renumbered parent inside the clipboard.
                rootObjects[i].Index = rootIndex + i + 1;
                rootObjects[i].ParentId = parentId;
            }


            // Subscribed before spawning, which may report each spawn at once; every pasted object
            // reports once.
            _spawnedObjectsCount = _spawnParams.Count;
            ProjectData.ObjectSpawned += OnGroupSpawnFinish;

            PasteGroupObjects(_spawnParams);

            StateChanged();
            
            LogConsole.StartShowMessage(LanguageManager.Instance.GetTextValue("OBJECT_WAS_PASTED"), Color.white);
        }

        /// <summary>
        /// Unlike paste, this spawns straight from the current selection and leaves the clipboard
        /// untouched.
        /// </summary>
        public void DuplicateObjects()
        {
            if (!CanCopy) { return; }
            List<ObjectController> objectsForCopy = FilterAvailableForSpawn(SelectedObjects);

            if (objectsForCopy.Count == 0) return;
            SpawnGroupObject(objectsForCopy, true);
            
            StateChanged();
            
            LogConsole.StartShowMessage(LanguageManager.Instance.GetTextValue("OBJECT_WAS_DUPLICATED"), Color.white);
        }

        private void HoldTransform(Transform obj, out TransformDT data)
        {
            data = obj.ToTransformDT();
        }

        private void FetchTransform(Transform obj, TransformDT data)
        {
            data.ToTransformUnity(obj);
        }

        private void SpawnObject(string data)
        {
            var prefabObject = JsonSerializer.JsonDeserialize<PrefabObject>(data);
            // The spawn id is set only for the duration of SpawnNewObject and reset to 0
            // afterwards.
            ProjectData.SelectedObjectIdToSpawn = prefabObject.Id;
            ProjectData.ObjectSpawned += OnSpawnFinish;
            EditorController.SpawnNewObject(prefabObject);
            ProjectData.SelectedObjectIdToSpawn = 0;
        }

        /// <summary>
        /// Sets the counter to the number of objects passed in and picks the completion handler.
        /// The duplicate path defers selection by one frame.
        /// </summary>
        private void SpawnGroupObject(List<ObjectController> objects, bool duplicated = false)
        {
            _spawnedObjectsCount = objects.Count;
            _spawnedObjects.Clear();

            if (duplicated)
            {
                ProjectData.ObjectSpawned += OnDuplicateGroupSpawned;
            }
            else
            {
                ProjectData.ObjectSpawned += OnGroupSpawnFinish;
            }

            SpawnGroupObjects(objects, duplicated);
        }

        /// <summary>
        /// Applies the stored target transform, then selects the object unless it came from a
        /// hierarchy spawn. It unsubscribes after the first report, whatever that report was.
        /// </summary>
        private void OnSpawnFinish(ObjectSpawnedEventArgs spawnArgs)
        {
            FetchTransform(spawnArgs.ObjectController.gameObject.transform, _targetTransformData);
            List<ObjectController> objects = new List<ObjectController> { spawnArgs.ObjectController };
            if (!spawnArgs.SpawnedByHierarchy)
            {
                EditorController.SelectObjects(objects, true, true);
            }

            ProjectData.ObjectSpawned -= OnSpawnFinish;
        }

        /// <summary>
        /// A report that brings the counter to zero but is marked SpawnedByHierarchy returns early,
        /// so the handler stays subscribed and nothing is selected.
        /// </summary>
        private void OnGroupSpawnFinish(ObjectSpawnedEventArgs spawnParams)
        {
            _spawnedObjects.Add(spawnParams.ObjectController);
            _spawnedObjectsCount--;

            if (_spawnedObjectsCount != 0 || spawnParams.SpawnedByHierarchy) return;

            ProjectData.ObjectSpawned -= OnGroupSpawnFinish;
            EditorController.SelectObjects(_spawnedObjects, false);


        }

        /// <summary>
        /// Same counting rule as OnGroupSpawnFinish, but selection runs one frame later through
        /// SelectOnNextFrame.
        /// </summary>
        private void OnDuplicateGroupSpawned(ObjectSpawnedEventArgs spawnParams)
        {
            _spawnedObjects.Add(spawnParams.ObjectController);
            _spawnedObjectsCount--;

            if (_spawnedObjectsCount != 0 || spawnParams.SpawnedByHierarchy) return;

            StartCoroutine(SelectOnNextFrame());

            ProjectData.ObjectSpawned -= OnDuplicateGroupSpawned;
        }

        /// <summary>
        /// Yielding null resumes on the next frame, after the spawning code has finished.
        /// </summary>
        private IEnumerator SelectOnNextFrame()
        {
            yield return null;
            EditorController.SelectObjects(_spawnedObjects, false);

        }

        /// <summary>
        /// A null collection yields an empty list. Objects with IdObject 0, embedded objects and
        /// virtual objects are dropped.
        /// </summary>
        private static List<ObjectController> FilterAvailableForSpawn(IEnumerable<ObjectController> collection)
        {
            if (collection == null) return new List<ObjectController>();

            return collection
                .Where(x => x.IdObject != 0)
                .Where(x => !x.IsEmbedded && !x.IsVirtualObject)
                .ToList();
        }

        private static void PasteGroupObjects(List<SpawnInitParams> spawnParams)
        {
            if (spawnParams.Count > 0)
            {
                // Captured before the spawn. The SpawnCommand callback reselects these ids.
                var oldSelectedObjects = EditorController.Instance.SelectedObjects?.Select(a => a.Id);
                ICommand command = new SpawnCommand(
                    spawnParams,
                    () =>
                    {
                        var objectsByInitParams = oldSelectedObjects?.Select(GameStateData.GetObjectControllerInSceneById);
                        EditorController.Instance.SelectObjects(objectsByInitParams?.ToList(), false, false);
                    });
                command.Execute();
            }
        }

        /// <summary>
        /// Selected objects whose parent is also selected are removed, because
        /// GetDescendedSpawnInitParams brings descendants along. This RemoveAll also changes the
        /// caller's list. The rest are sorted by ParentId, then Index, and their descendant params
        /// are collected and renumbered.
        /// </summary>
        private static List<SpawnInitParams> CopyGroupObjects(List<ObjectController> objectsForCopy)
        {
            objectsForCopy.RemoveAll(x => objectsForCopy.Contains(x.Parent));
            objectsForCopy = objectsForCopy.OrderBy(x => x.ParentId).ThenBy(x => x.Index).ToList();
            List<SpawnInitParams> paramList = new List<SpawnInitParams>();

            foreach (ObjectController objectController in objectsForCopy)
            {
                // The project is flagged changed, and the change is announced, once for each
                // copied object.
                ProjectData.ObjectsAreChanged = true;
                ProjectData.OnSceneObjectsChanged();
                foreach (SpawnInitParams descendedSpawnInitParam in objectController.GetDescendedSpawnInitParams())
                {
                    // Deduplicates by instance id. If A and its grandchild G are selected but G's
                    // parent is not, G survives RemoveAll and also comes from A's descendants, yet
                    // it is added only once.
                    if (paramList.FirstOrDefault(x => x.IdInstance == descendedSpawnInitParam.IdInstance) == null)
                    {
                        paramList.Add(descendedSpawnInitParam);
                    }
                }
            }

            UpdateIndexesOnSpawnParams(paramList);

            return paramList;
        }

        /// <summary>
        /// Assigns consecutive ids after the scene's next id, with each entry's virtual objects
        /// numbered right after it. For example, with a next id of 10, entry 1 gets 11, its virtual
        /// object gets 12, and entry 2 gets 13. Old ids must be unique across the list, because
        /// Dictionary.Add throws on a repeat.
        /// </summary>
        private static void UpdateIndexesOnSpawnParams(List<SpawnInitParams> spawnParams)
        {
            int nextObjectIdInScene = GameStateData.GetNextObjectIdInScene();
            Dictionary<int, int> updatedIndexes = new Dictionary<int, int>();
            int index = 0;
            foreach (SpawnInitParams spawnParam in spawnParams)
            {
                int newIndexInScene = nextObjectIdInScene + index + 1;
                updatedIndexes.Add(spawnParam.IdInstance, newIndexInScene);
                spawnParam.IdInstance = newIndexInScene;
                index++;

                foreach (VirtualObjectInfo virtualObjectInfo in spawnParam.VirtualObjectInfos)
                {
                    newIndexInScene = nextObjectIdInScene + index + 1;
                    updatedIndexes.Add(virtualObjectInfo.InstanceId, newIndexInScene);
                    virtualObjectInfo.InstanceId = newIndexInScene;
                    index++;
                }
                // The server id is cleared, so every renumbered entry counts as not yet stored on
                // the server.
                spawnParam.IdServer = 0;
            }

            // A second pass, because a parent may appear after its child in the list. Parent ids
            // not renumbered here, such as parents outside the list, are left as they are.
            foreach (SpawnInitParams spawnParam in spawnParams)
            {
                if (spawnParam.ParentId != null && spawnParam.ParentId != 0 && updatedIndexes.ContainsKey(spawnParam.ParentId.Value))
                {
                    spawnParam.ParentId = updatedIndexes[spawnParam.ParentId.Value];
                }
            }
        }

        /// <summary>
        /// Only the first param of each top-level object (the object itself) gets a new Index.
        /// Roots continue after the scene's largest root index, so with a maximum of 4, two roots
        /// get 5 and 6. Children continue after their parent's current child count, so two children
        /// of a parent with 3 children get 4 and 5.
        /// </summary>
        private static void SpawnGroupObjects(List<ObjectController> objectsForSpawn, bool duplicated = false)
        {
            objectsForSpawn.RemoveAll(x => objectsForSpawn.Contains(x.Parent));
            objectsForSpawn = objectsForSpawn
                .OrderBy(x => x.ParentId)
                .ThenBy(x => x.Index)
                .ToList();
            List<SpawnInitParams> spawnInitParams = new List<SpawnInitParams>();
            int rootIndex = GameStateData.GetRootObjectsScene().Max(a => a.Index);

            Dictionary<ObjectController, int> sceneIndexes = new Dictionary<ObjectController, int>();

            foreach (ObjectController objectController in objectsForSpawn)
            {
                ProjectData.ObjectsAreChanged = true;
                ProjectData.OnSceneObjectsChanged();
                IEnumerable<SpawnInitParams> initParams = objectController.GetDescendedSpawnInitParams();
                if (objectController.Parent == null)
                {
                    rootIndex++;
                    initParams.First().Index = rootIndex;
                }
                else
                {
                    if (!sceneIndexes.ContainsKey(objectController.Parent))
                    {
                        // Seeded once per parent, so several duplicated siblings take consecutive
                        // indexes instead of the same one.
                        sceneIndexes.Add(objectController.Parent, objectController.Parent.Children.Count);
                    }

                    sceneIndexes[objectController.Parent]++;
                    initParams.First().Index = sceneIndexes[objectController.Parent];
                }


                foreach (SpawnInitParams descendedSpawnInitParam in initParams)
                {
                    if (spawnInitParams.FirstOrDefault(x => x.IdInstance == descendedSpawnInitParam.IdInstance) == null)
                    {
                        // Duplicated is set only on entries that are actually added. Duplicates
                        // skipped by the id check keep their previous flag.
                        descendedSpawnInitParam.Duplicated = duplicated;
                        spawnInitParams.Add(descendedSpawnInitParam);
                    }
                }
            }

            UpdateIndexesOnSpawnParams(spawnInitParams);

            var oldSelectedObjects = EditorController.Instance.SelectedObjects?.Select(a => a.Id);
            ICommand command = new SpawnCommand(spawnInitParams, () =>
            {
                var objectsByInitParams = oldSelectedObjects?.Select(GameStateData.GetObjectControllerInSceneById);
                EditorController.Instance.SelectObjects(objectsByInitParams?.ToList(), false, false);
            });
            command.Execute();
        }

        /// <summary>
        /// Required by IDesktopEditorManager; this manager does nothing when the editor state
        /// changes.
        /// </summary>
        public void OnStateChange(bool isEditor)
        {
        }

        private void OnDestroy()
        {
            ObjectControllerUtils.ObjectsDeleteRequest -= OnObjectsDeleteRequest;
        }
    }
}
