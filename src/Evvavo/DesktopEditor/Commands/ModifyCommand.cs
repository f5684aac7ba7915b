/*
 * Executing writes the new local transform to each saved object still in the scene, and undoing
 * writes the previous one; both paths go through Apply. Each transform is looked up in a map by
 * object id.
 */
using System;
using System.Collections.Generic;
using Evvavo.Models.Data;

namespace Evvavo.DesktopEditor.Commands
{
    /// <summary>
    /// A change of the local transforms of several objects, kept by object id.
    /// </summary>
    public class ModifyCommand : Command
    {
        private readonly Dictionary<int, TransformDT> _previousState;
        private readonly Dictionary<int, TransformDT> _newState;
        private readonly Action<List<ObjectController>> _callback;

        public ModifyCommand(
            List<ObjectController> objectControllers,
            Dictionary<int, TransformDT> previousState,
            Dictionary<int, TransformDT> newState,
            Action<List<ObjectController>> callback = null,
            bool addCommand = true)
        {
            // Only ids are kept, so Apply skips deleted objects and finds those spawned again
            // under the same id.
            SaveObjects(objectControllers);
            _previousState = previousState;
            _newState = newState;
            _callback = callback;
            if (addCommand)
            {
                CommandsManager.AddCommand(this);
            }
        }

        protected override void Execute() => Apply(_newState);

        protected override void Undo() => Apply(_previousState);

        private void Apply(Dictionary<int, TransformDT> state)
        {
            List<ObjectController> objects = GetObjects();
            foreach (ObjectController controller in objects)
            {
                // An object without an entry in the map keeps its transform.
                if (state.TryGetValue(controller.Id, out TransformDT transform))
                {
                    transform.ToTransformUnity(controller.gameObject.transform);
                }
            }

            // The callback gets every object found in the scene, including those the map had no
            // entry for.
            _callback?.Invoke(objects);
            // Marks the project changed and notifies listeners after every execute and undo.
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }
    }
}
