using System.Collections.Generic;
using System.Linq;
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

        public static void RegisterObject(ObjectController controller)
        {
            ObjectsById[controller.Id] = controller;
            ObjectsByGameObject[controller.gameObject] = controller;
        }

        public static void ClearObjects()
        {
            ObjectsById.Clear();
            ObjectsByGameObject.Clear();
        }

        public static ObjectController GetObjectControllerInSceneById(int id) => ObjectsById.TryGetValue(id, out ObjectController controller) ? controller : null;

        public static ObjectController GetObjectController(GameObject gameObject) => gameObject && ObjectsByGameObject.TryGetValue(gameObject, out ObjectController controller) ? controller : null;

        public static IEnumerable<ObjectController> GetObjectsInScene() => ObjectsById.Values.ToList();

        public static int GetNextObjectIdInScene() => ObjectsById.Count == 0 ? 1 : ObjectsById.Keys.Max() + 1;
    }
}
