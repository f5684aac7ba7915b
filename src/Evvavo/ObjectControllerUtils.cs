using System;
using System.Collections.Generic;
using System.Linq;

namespace Evvavo
{
    /// <summary>
    /// Deleting scene objects: the editor takes the request when it records deletes for undo;
    /// otherwise the objects are deleted here.
    /// </summary>
    public static class ObjectControllerUtils
    {
        /// <summary>
        /// Returns true when it took the delete over.
        /// </summary>
        public static event Func<List<ObjectController>, bool> ObjectsDeleteRequest;
        public static event Action<List<ObjectController>> ObjectsDeleted;
        public static event Action DeselectEventHandler;

        /// <summary>
        /// Objects that the scene's logic uses, so they cannot be deleted.
        /// </summary>
        public static event Action<List<ObjectController>> ObjectsCantBeDeleted;

        /// <summary>
        /// Deletes the objects with their descendants, parents first, so that the spawn
        /// parameters kept for undo hold the whole hierarchy.
        /// </summary>
        public static void DeleteObjects(List<ObjectController> objects)
        {
            objects = objects.SelectMany(x => x.GetDescendants()).Distinct().ToList();
            if (ObjectsDeleteRequest == null || !ObjectsDeleteRequest(objects))
            {
                DeselectEventHandler?.Invoke();
                foreach (ObjectController controller in objects)
                {
                    controller.Delete();
                }

                ProjectData.ObjectsAreChanged = true;
                ProjectData.OnSceneObjectsChanged();
            }

            ObjectsDeleted?.Invoke(objects);
        }
    }
}
