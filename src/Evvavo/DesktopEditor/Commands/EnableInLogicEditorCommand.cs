/*
 * Sets the EnableInLogicEditor flag on several objects as one undoable command. The constructor
 * records each object's old flag keyed by id, stores the objects through SaveObjects and registers
 * itself. Execute writes the new value to every object GetObjects returns, and Undo writes each
 * old value back. Both then pass the touched objects to the callback and mark scene objects as
 * changed.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace Evvavo.DesktopEditor.Commands
{
    public class EnableInLogicEditorCommand : Command
    {
        private readonly bool _newValue;
        private readonly Dictionary<int, bool> _oldValues;
        private readonly Action<List<ObjectController>> _callback;

        public EnableInLogicEditorCommand(List<ObjectController> objectControllers, bool newValue, Action<List<ObjectController>> callback = null)
        {
            _oldValues = new Dictionary<int, bool>();
            
            foreach (ObjectController controller in objectControllers)
            {
                // Dictionary.Add throws if the list holds two controllers with the same id.
                _oldValues.Add(controller.Id, controller.EnableInLogicEditor);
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
                controller.EnableInLogicEditor = _newValue;
            }

            _callback?.Invoke(objects);
            
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }

        protected override void Undo()
        {
            // Only objects whose old value was recorded can be restored, so any others are
            // skipped.
            List<ObjectController> objects = GetObjects().Where(x => _oldValues.ContainsKey(x.Id)).ToList();
            foreach (ObjectController controller in objects)
            {
                controller.EnableInLogicEditor = _oldValues[controller.Id];
            }

            _callback?.Invoke(objects);
            
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }
    }
}
