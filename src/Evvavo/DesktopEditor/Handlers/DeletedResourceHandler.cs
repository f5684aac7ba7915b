/*
 * Finds scene objects whose resource properties point at resources deleted from the library, and
 * keeps the editor's count of such objects current. On a library removal it records the resources
 * as deleted, adds their guids to GameStateData.MissingResourcesGuids, rescans every scene object
 * and raises UsingResourceRemovedFromRms. A spawned object is checked once, then watched through
 * its property changes, which add or drop single properties. Deleting an object stops tracking it.
 * Each change writes the number of keys in the missing-properties map into GameStateData and
 * raises MissingResourcesChanged with that map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Evvavo.Data.ServerData;

namespace Evvavo.DesktopEditor.Handlers
{
    public class DeletedResourceHandler : MonoBehaviour
    {
        /// <summary>
        /// Resources reported as removed from the library in the current scene. Lookups match them
        /// by DTO, while TryGetUsingDeletedResources matches them by id.
        /// </summary>
        private readonly HashSet<ResourceDto> _deletedResources = new HashSet<ResourceDto>();
        /// <summary>
        /// Objects found to use a deleted resource. This set can hold objects that have no entry in
        /// the missing-properties map.
        /// </summary>
        private readonly HashSet<ObjectController> _trackedObjectControllers = new HashSet<ObjectController>();
        /// <summary>
        /// Maps an object to pairs of component property name and deleted resource id. Its key
        /// count is the value UpdateGameState publishes.
        /// </summary>
        private readonly Dictionary<ObjectController, List<KeyValuePair<string, int>>> _trackedMissingProperties = new Dictionary<ObjectController, List<KeyValuePair<string, int>>>();

        public event Action<Dictionary<ObjectController, List<KeyValuePair<string, int>>>> UsingResourceRemovedFromRms;
        public event Action<Dictionary<ObjectController, List<KeyValuePair<string, int>>>> MissingResourcesChanged;

        /// <summary>
        /// Scene events are hooked on waking, before the objects spawn; the library removal event
        /// waits for the listener.
        /// </summary>
        private void Awake()
        {
            ProjectData.ObjectSpawned += OnObjectSpawned;
            ProjectData.DeletingObject += OnObjectDeleted;
            ProjectData.SceneCleared += Clear;
        }

        private IEnumerator Start()
        {
            yield return new WaitWhile(() => ProjectDataListener.Instance == null);
            
            ProjectDataListener.Instance.LibraryResourcesRemoved += OnLibraryResourceRemoved;
        }

        private void OnDestroy()
        {
            ProjectData.ObjectSpawned -= OnObjectSpawned;
            ProjectData.DeletingObject -= OnObjectDeleted;
            ProjectData.SceneCleared -= Clear;
            
            if (ProjectDataListener.Instance)
            {
                ProjectDataListener.Instance.LibraryResourcesRemoved -= OnLibraryResourceRemoved;
            }
        }

        private void OnObjectDeleted(DeleteObjectEventArgs args)
        {
            bool wasTracked = false;

            if (_trackedObjectControllers.Contains(args.ObjectController))
            {
                wasTracked = true;
                _trackedObjectControllers.Remove(args.ObjectController);
            }

            if (_trackedMissingProperties.ContainsKey(args.ObjectController))
            {
                wasTracked = true;
                _trackedMissingProperties.Remove(args.ObjectController);
            }

            if (wasTracked)
            {
                // The count and the event are refreshed only when the deleted object was in either
                // collection.
                UpdateGameState();
                MissingResourcesChanged?.Invoke(_trackedMissingProperties);
            }
        }

        private void OnObjectSpawned(ObjectSpawnedEventArgs args)
        {
            // The handler captures the controller and ignores the new value. It reads the
            // property's raw value back instead.
            args.ObjectController.PropertyValueChanged += (propertyName, _) => OnPropertyValueChanged(args.ObjectController, propertyName);
            CheckAndStartTrackObject(args.ObjectController);
        }

        private void CheckAndStartTrackObject(ObjectController objectController, bool checkResourceUsage = true)
        {
            // With the check on, objects that use no deleted resource stay untracked. Callers pass
            // false when they already know a property points at a deleted resource.
            if (checkResourceUsage && !TryGetUsingDeletedResources(objectController, out int[] _))
            {
                return;
            }

            _trackedObjectControllers.Add(objectController);
            // Replaces any earlier list, so the missing properties are rebuilt from the object's
            // current values.
            _trackedMissingProperties[objectController] = new List<KeyValuePair<string, int>>();
            _trackedMissingProperties[objectController].AddRange(FindPropertiesUsingMissingResources(objectController));
            UpdateGameState();
            
            MissingResourcesChanged?.Invoke(_trackedMissingProperties);
        }

        private void OnPropertyValueChanged(ObjectController objectController, string componentPropertyName)
        {
            ResourceDto dtoFromProperty = GetResourceDtoFromProperty(objectController, componentPropertyName);

            // Setting a property to a deleted resource starts or rebuilds tracking. The same
            // change then also reaches the final update, so MissingResourcesChanged can be raised
            // twice for it.
            if (_deletedResources.Contains(dtoFromProperty))
            {
                CheckAndStartTrackObject(objectController, false);
            }
            
            if (!_trackedObjectControllers.Contains(objectController) || !_trackedMissingProperties.TryGetValue(objectController, out List<KeyValuePair<string, int>> properties))
            {
                return;
            }

            // Changes to properties that are not listed as missing need no update.
            if (properties.All(x => x.Key != componentPropertyName))
            {
                return;
            }
            
            // The property now holds no resource, or a live one. For example, with missing pairs
            // (Texture, 5) and (Mesh, 9), setting Texture to a live resource leaves only (Mesh,
            // 9); clearing Mesh as well stops tracking the object.
            if (dtoFromProperty == null || !_deletedResources.Contains(dtoFromProperty))
            {
                // Only the first pair with this name is removed.
                KeyValuePair<string, int> propertyToRemove = properties.FirstOrDefault(x => x.Key == componentPropertyName);
                properties.Remove(propertyToRemove);

                if (properties.Count == 0)
                {
                    _trackedObjectControllers.Remove(objectController);
                    _trackedMissingProperties.Remove(objectController);
                }

                UpdateGameState();
                MissingResourcesChanged?.Invoke(_trackedMissingProperties);

                return;
            }

            if (!_deletedResources.Contains(dtoFromProperty))
            {
                return;
            }

            UpdateGameState();
            MissingResourcesChanged?.Invoke(_trackedMissingProperties);
        }

        private void OnLibraryResourceRemoved(int[] deletedResourcesIds)
        {
            // An empty report changes nothing and raises no event.
            if (deletedResourcesIds.Length == 0)
            {
                return;
            }
            
            foreach (int resourceId in deletedResourcesIds)
            {
                ResourceDto resourceDto = GameStateData.GetResourceDtoById(resourceId);
                
                // Ids with no known DTO are skipped, so their guids are not added either.
                if (resourceDto == null)
                {
                    continue;
                }
                
                _deletedResources.Add(resourceDto);
                GameStateData.MissingResourcesGuids.Add(resourceDto.Guid);
            }
            
            Dictionary<ObjectController, int[]> trackedObjectControllers = new Dictionary<ObjectController, int[]>();

            // Every scene object is checked against all deleted resources, not only the new ones,
            // so objects tracked earlier are found again.
            foreach (ObjectController objectController in GameStateData.GetObjectsInScene())
            {
                if (!TryGetUsingDeletedResources(objectController, out int[] deletedResources))
                {
                    continue;
                }

                trackedObjectControllers.Add(objectController, deletedResources);

                List<KeyValuePair<string, int>> missingProperties = FindPropertiesUsingMissingResources(objectController);

                // An object that uses a deleted resource but has no property pointing at it gets
                // no map entry, so it is not counted.
                if (missingProperties.Count > 0)
                {
                    _trackedMissingProperties[objectController] = missingProperties;
                }
            }
            
            // Adding to a set keeps objects that are already tracked from being listed twice.
            _trackedObjectControllers.AddRange(trackedObjectControllers.Keys);
            UpdateGameState();
            UsingResourceRemovedFromRms?.Invoke(_trackedMissingProperties);
        }

        private List<KeyValuePair<string, int>> FindPropertiesUsingMissingResources(ObjectController controller)
        {
            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
            // Each property whose resource guid is not empty and resolves to a deleted DTO yields
            // one (property name, resource id) pair.
            IEnumerable<InspectorPropertyData> inspectorPropertyDatas = controller.GetInspectorPropertiesData();
            
            foreach (var inspectorPropertyData in inspectorPropertyDatas)
            {
                string resourceGuid = inspectorPropertyData.PropertyValue.ResourceGuid;
                
                if (string.IsNullOrEmpty(resourceGuid))
                {
                    continue;
                }

                ResourceDto resourceData = GameStateData.GetResourceData(resourceGuid);

                if (resourceData == null || !_deletedResources.Contains(resourceData))
                {
                    continue;
                }

                list.Add(new KeyValuePair<string, int>(inspectorPropertyData.ComponentPropertyName, resourceData.Id));
            }

            return list;
        }

        private bool TryGetUsingDeletedResources(ObjectController controller, out int[] deletedResources)
        {
            deletedResources = null;

            // Null resource entries are skipped. An object with no resources returns false and
            // leaves the out array null.
            IEnumerable<int> resourcesIdInObject = controller.GetUsingResourcesData().Where(x => x != null).Select(x => x.Id);
            
            if (!resourcesIdInObject.Any())
            {
                return false;
            }

            IEnumerable<int> deletedResourcesId = _deletedResources.Select(resource => resource.Id);
            // Keeps the ids found in both. For example, an object using {3, 5} with deleted {5, 9}
            // gives [5] and true.
            deletedResources = deletedResourcesId.Intersect(resourcesIdInObject).ToArray();

            return deletedResources.Any();
        }

        private static ResourceDto GetResourceDtoFromProperty(ObjectController objectController, string componentPropertyName)
        {
            // Returns null for a property that is not a resource property, or whose raw value is
            // not a non-empty string. Otherwise the DTO is looked up by guid, and that lookup may
            // itself return null.
            if (!objectController.IsResourceProperty(componentPropertyName))
            {
                return null;
            }

            if (!(objectController.GetRawValue(componentPropertyName) is string guid) || string.IsNullOrEmpty(guid))
            {
                return null;
            }

            return GameStateData.GetResourceData(guid);
        }

        private void UpdateGameState()
        {
            // Counts map keys, so tracked objects with no missing-property entry are left out.
            GameStateData.CountOfObjectsUsesMissingResources = _trackedMissingProperties.Keys.Count;
        }

        private void Clear()
        {
            _trackedMissingProperties.Clear();
            _trackedObjectControllers.Clear();
            // Global MissingResourcesGuids are left as they are.
            _deletedResources.Clear();
            UpdateGameState();
        }
    }
}
