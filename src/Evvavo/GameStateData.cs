using System.Collections.Generic;
using System.Linq;
using Evvavo.Core;
using Evvavo.Data;
using UnityEngine;
using Evvavo.Data;
using Evvavo.Data.ServerData;

namespace Evvavo
{
    /// <summary>
    /// The objects spawned in the current scene, by instance id and by GameObject.
    /// </summary>
    public static class GameStateData
    {
        private static readonly Dictionary<int, ObjectController> ObjectsById = new Dictionary<int, ObjectController>();
        private static readonly Dictionary<GameObject, ObjectController> ObjectsByGameObject = new Dictionary<GameObject, ObjectController>();

        private static readonly Dictionary<string, ResourceObject> ResourcesByGuid = new Dictionary<string, ResourceObject>();

        public static void AddResource(ResourceObject resource) => ResourcesByGuid[resource.Data.Guid] = resource;

        public static ResourceObject GetResource(string guid) => guid != null && ResourcesByGuid.TryGetValue(guid, out ResourceObject resource) ? resource : null;

        public static ResourceDto GetResourceData(string guid) => GetResource(guid)?.Data;

        public static ResourceDto GetResourceDtoById(int id) => ResourcesByGuid.Values.FirstOrDefault(x => x.Data.Id == id)?.Data;

        public static ICollection<string> LoadedResources => ResourcesByGuid.Keys;

        /// <summary>
        /// The library objects' icons by object id, as the library panel loads them.
        /// </summary>
        public static readonly Dictionary<int, Sprite> ObjectIcons = new Dictionary<int, Sprite>();

        public static Sprite GetObjectIcon(int idObject) => ObjectIcons.TryGetValue(idObject, out Sprite icon) ? icon : null;

        /// <summary>
        /// An object inside a hierarchy locked by one of its parents.
        /// </summary>
        public static bool ObjectIsLocked(int idServer) => ObjectsById.Values.Any(x => x.IdServer == idServer && x.LockParent != null);

        public static int SceneObjectsCount => ObjectsById.Count;

        /// <summary>
        /// Library object ids of scene objects deleted from the library, and resource guids that
        /// objects use but the library no longer holds; the library's handlers keep them.
        /// </summary>
        public static readonly List<int> MissingInRmsSpawnedObjects = new List<int>();
        public static readonly List<string> MissingResourcesGuids = new List<string>();

        /// <summary>
        /// Scene objects whose resource properties show resources the library removed.
        /// </summary>
        public static int CountOfObjectsUsesMissingResources;

        public static bool IsSceneContainsMissingResourcesOrObjects => MissingInRmsSpawnedObjects.Count > 0 || MissingResourcesGuids.Count > 0;

        public static void RegisterObject(ObjectController controller)
        {
            ObjectsById[controller.Id] = controller;
            ObjectsByGameObject[controller.gameObject] = controller;
        }

        public static void UnregisterObject(ObjectController controller)
        {
            ObjectsById.Remove(controller.Id);
            ObjectsByGameObject.Remove(controller.gameObject);
        }

        public static void ClearObjects()
        {
            ObjectsById.Clear();
            ObjectsByGameObject.Clear();
        }

        public static ObjectController GetObjectControllerInSceneById(int id) => ObjectsById.TryGetValue(id, out ObjectController controller) ? controller : null;

        public static ObjectController GetObjectController(GameObject gameObject) => gameObject && ObjectsByGameObject.TryGetValue(gameObject, out ObjectController controller) ? controller : null;

        public static List<ObjectController> GetObjectsInScene() => ObjectsById.Values.ToList();

        public static bool HasObjectOnScene(int id) => ObjectsById.ContainsKey(id);

        /// <summary>
        /// The scene's root objects in their order.
        /// </summary>
        public static List<ObjectController> GetRootObjectsScene() => ObjectsById.Values.Where(x => x.Parent == null).OrderBy(x => x.Index).ToList();

        public static int GetNextObjectIdInScene() => ObjectsById.Count == 0 ? 1 : ObjectsById.Keys.Max() + 1;

        /// <summary>
        /// The name itself when no scene object has it, else the name with the first free number,
        /// e.g. "Cube" gives "Cube_1" while a "Cube" exists.
        /// </summary>
        public static string GetValidVarName(string name)
        {
            var names = new HashSet<string>(ObjectsById.Values.Select(x => x.Name));
            if (!names.Contains(name))
            {
                return name;
            }

            int number = 1;
            while (names.Contains($"{name}_{number}"))
            {
                number++;
            }

            return $"{name}_{number}";
        }

        /// <summary>
        /// Gives the object a new name; with makeUnique, one that no other object has.
        /// </summary>
        public static void RenameObject(ObjectController controller, string newName, bool makeUnique)
        {
            controller.Name = makeUnique && controller.Name != newName ? GetValidVarName(newName) : newName;
            controller.gameObject.name = controller.Name;
        }

        /// <summary>
        /// The project's library object of that id, or null when the project does not hold it.
        /// </summary>
        public static ObjectInfo GetObjectInfo(int idObject)
        {
            PrefabObject prefabObject = ProjectData.ProjectStructure?.Objects.FirstOrDefault(x => x.Id == idObject);
            return prefabObject == null ? null : new ObjectInfo { PrefabObject = prefabObject, AssetContainer = new AssetContainer() };
        }

        public static PrefabObject GetPrefabData(int idObject) => GetObjectInfo(idObject)?.PrefabObject;
    }
}
