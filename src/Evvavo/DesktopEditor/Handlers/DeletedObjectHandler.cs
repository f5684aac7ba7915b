/*
 * Tracks scene objects whose library entries have been removed. ProjectData spawn and delete
 * events keep two maps: one from object id to every live controller with that id, and one from
 * package id to the spawned object ids that use the package. Library removal events from the
 * listener add ids to a remembered removed set. Controllers of removed ids are collected as
 * deleted, their ids are copied into GameStateData.MissingInRmsSpawnedObjects after each change,
 * and the change is announced through the three events. A scene clear empties the maps and the
 * deleted set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Evvavo.Data;

namespace Evvavo.DesktopEditor.Handlers
{
    public partial class DeletedObjectHandler : MonoBehaviour
    {
        /// <summary>
        /// Maps an object id to all live controllers that share it. A list can be left empty after
        /// deletions, because its key is kept.
        /// </summary>
        private readonly Dictionary<int, List<ObjectController>> _objectIdToControllerMap = new Dictionary<int, List<ObjectController>>();
        /// <summary>
        /// Controllers on the scene whose object id has been removed from the library.
        /// </summary>
        private readonly HashSet<ObjectController> _deletedObjects = new HashSet<ObjectController>();
        /// <summary>
        /// Maps a package id to the distinct object ids on the scene that use the package. The
        /// entry is dropped once its last id leaves.
        /// </summary>
        private readonly Dictionary<int, List<int>> _packageToObjectsIdsMap = new Dictionary<int, List<int>>();
        /// <summary>
        /// Every id ever reported as removed, kept so that controllers spawned later are still
        /// flagged. Clear does not reset it.
        /// </summary>
        private readonly HashSet<int> _allRemovedObjects = new HashSet<int>();

        /// <summary>
        /// Raised with the whole deleted set, not only the controllers just added.
        /// </summary>
        public event Action<IEnumerable<ObjectController>> SpawnedObjectsRemovedFromRms;
        public event Action<IEnumerable<ObjectController>> MissingObjectDeletedFromScene;
        public event Action<ObjectController> RemovedObjectSpawnedOnScene;

        private void Awake()
        {
            // Keeps the handler alive across scene loads, so the tracked state and the
            // subscriptions survive them.
            DontDestroyOnLoad(gameObject);
            ProjectData.DeletingObject += OnSceneObjectDeleted;
            ProjectData.ObjectSpawned += ProjectDataOnObjectSpawned;
            ProjectData.SceneCleared += Clear;
        }

        private IEnumerator Start()
        {
            // Scene events are subscribed on waking, library events only after the listener exists.
            yield return new WaitWhile(() => ProjectDataListener.Instance == null);
            
            ProjectDataListener.Instance.LibraryObjectsRemoved += OnLibraryObjectsRemoved;
            ProjectDataListener.Instance.LibraryPackagesRemoved += OnLibraryPackageRemoved;
        }

        private void OnDestroy()
        {
            ProjectDataListener.Instance.LibraryObjectsRemoved -= OnLibraryObjectsRemoved;
            ProjectDataListener.Instance.LibraryPackagesRemoved -= OnLibraryPackageRemoved;
            ProjectData.DeletingObject -= OnSceneObjectDeleted;
            ProjectData.ObjectSpawned -= ProjectDataOnObjectSpawned;
            ProjectData.SceneCleared -= Clear;
        }

        private void ProjectDataOnObjectSpawned(ObjectSpawnedEventArgs args)
        {
            int objectId = args.ObjectController.IdObject;
            
            if (!_objectIdToControllerMap.ContainsKey(objectId))
            {
                _objectIdToControllerMap[objectId] = new List<ObjectController>();
            }
            
            _objectIdToControllerMap[objectId].Add(args.ObjectController);

            // A copy of an object that was already removed joins the deleted set as soon as it
            // spawns.
            if (_allRemovedObjects.Contains(args.ObjectController.IdObject))
            {
                _deletedObjects.Add(args.ObjectController);
                UpdateGameStateData();
                RemovedObjectSpawnedOnScene?.Invoke(args.ObjectController);
            }

            if (!TryGetPackages(objectId, out Package[] packages))
            {
                return;
            }

            foreach (Package package in packages)
            {
                if (!_packageToObjectsIdsMap.ContainsKey(package.Id))
                {
                    _packageToObjectsIdsMap[package.Id] = new List<int>();
                }

                // Keeps the same id from being listed twice when several copies of one object
                // spawn.
                if (!_packageToObjectsIdsMap[package.Id].Contains(objectId))
                {
                    _packageToObjectsIdsMap[package.Id].Add(objectId);
                }
            }
        }

        private void OnLibraryObjectsRemoved(int[] removedIds)
        {
            // Collects every live controller of each removed id. For example, ids [4] with two
            // copies of object 4 on the scene gives two controllers.
            List<ObjectController> removedObjects = _objectIdToControllerMap
                .Where(x => removedIds.Contains(x.Key))
                .SelectMany(x => x.Value)
                .ToList();
            // Recorded before the empty check, so removed ids with nothing on the scene still flag
            // later spawns.
            _allRemovedObjects.AddRange(removedIds);
            
            if (removedObjects.Count == 0)
            {
                return;
            }

            _deletedObjects.AddRange(removedObjects);
            UpdateGameStateData();
            SpawnedObjectsRemovedFromRms?.Invoke(_deletedObjects);
        }

        private void OnSceneObjectDeleted(DeleteObjectEventArgs args)
        {
            int objectId = args.ObjectController.IdObject;

            if (_objectIdToControllerMap.ContainsKey(objectId))
            {
                // The key stays even when this leaves the list empty. The copies check below
                // treats an empty list as no copies.
                _objectIdToControllerMap[objectId].Remove(args.ObjectController);
            }

            if (_deletedObjects.Contains(args.ObjectController))
            {
                _deletedObjects.Remove(args.ObjectController);
                UpdateGameStateData();
                MissingObjectDeletedFromScene?.Invoke(_deletedObjects);
            }

            // Another copy of the object still uses its packages.
            if (_objectIdToControllerMap.TryGetValue(objectId, out List<ObjectController> copies) && copies.Count > 0)
            {
                return;
            }

            // Reached only when no copy remains. For example, deleting the second of two copies of
            // id 7 removes 7 from each of its packages' lists, and any list left empty drops its
            // package entry.
            if (!TryGetPackages(objectId, out Package[] packages))
            {
                return;
            }

            foreach (Package package in packages)
            {
                if (!_packageToObjectsIdsMap.ContainsKey(package.Id))
                {
                    continue;
                }

                _packageToObjectsIdsMap[package.Id].Remove(objectId);

                if (_packageToObjectsIdsMap[package.Id].Count == 0)
                {
                    _packageToObjectsIdsMap.Remove(package.Id);
                }
            }
        }

        private static bool TryGetPackages(int objectId, out Package[] packages)
        {
            packages = null;
            // A missing prefab, null packages or an empty array all give false.
            PrefabObject prefabObject = GameStateData.GetPrefabData(objectId);
            packages = prefabObject?.Packages;
            return packages != null && packages.Length > 0;
        }

        private void Clear()
        {
            _objectIdToControllerMap.Clear();
            _packageToObjectsIdsMap.Clear();
            _deletedObjects.Clear();
            // Rebuilds the shared id list, which ends empty here.
            UpdateGameStateData();
        }

        private void UpdateGameStateData()
        {
            // The shared list is emptied on every call and then refilled from the ids of the
            // deleted controllers.
            GameStateData.MissingInRmsSpawnedObjects.Clear();

            if (_deletedObjects.Count <= 0)
            {
                return;
            }

            IEnumerable<int> deletedIds = _deletedObjects.Select(controller => controller.IdObject);
            GameStateData.MissingInRmsSpawnedObjects.AddRange(deletedIds);
        }
    }
}
