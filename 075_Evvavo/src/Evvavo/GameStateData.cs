using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Evvavo
{
    /// <summary>
    /// The objects spawned in the current scene, by instance id and by GameObject.
    /// </summary>
    public static class GameStateData
    {
        private static readonly Dictionary<int, ObjectController> ObjectsById = new Dictionary<int, ObjectController>();
        private static readonly Dictionary<GameObject, ObjectController> ObjectsByGameObject = new Dictionary<GameObject, ObjectController>();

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
