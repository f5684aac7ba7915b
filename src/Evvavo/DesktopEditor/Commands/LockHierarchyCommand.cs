/*
 * Toggles LockChildren for a group of objects as one undoable command. Old values are captured per
 * id at construction. Execute applies the single new value to all objects from GetObjects, and
 * Undo restores each object's captured value. Each step reports the affected objects to the
 * callback before flagging the scene as changed.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace Evvavo.DesktopEditor.Commands
{
    public class LockHierarchyCommand : Command
    {
        private readonly bool _newValue;
        private readonly Dictionary<int, bool> _oldValues;     
        private readonly Action<List<ObjectController>> _callback;
        
        public LockHierarchyCommand(List<ObjectController> objectControllers, bool newValue, Action<List<ObjectController>> callback = null)
        {
            _oldValues = new Dictionary<int, bool>();
            
            foreach (ObjectController controller in objectControllers)
            {
                // A duplicate id in the input list makes Dictionary.Add throw here.
                _oldValues.Add(controller.Id, controller.LockChildren);
            }
            
            SaveObjects(objectControllers);
            _newValue = newValue;
            _callback = callback;

            CommandsManager.AddCommand(this);
        }
        
        protected override void Execute()
        {
            List<ObjectController> objects = GetObjects();
            foreach (ObjectController controller in objects)
            {
                controller.LockChildren = _newValue;
            }

            _callback?.Invoke(objects);
            
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }

        protected override void Undo()
        {
            // Filtering by recorded id keeps the indexer below from throwing on an unknown id.
            List<ObjectController> objects = GetObjects().Where(x => _oldValues.ContainsKey(x.Id)).ToList();
            foreach (ObjectController controller in objects)
            {
                controller.LockChildren = _oldValues[controller.Id];
            }

             _callback?.Invoke(objects);
            
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }
    }
}
