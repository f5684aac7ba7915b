/*
 * Sets ActiveSelf on several objects as one undoable command, using SetActive. The constructor
 * captures each object's current ActiveSelf by id, then saves the objects and registers the
 * command. Execute activates or deactivates every object from GetObjects with the one new value.
 * Undo gives each recorded object back its own earlier state, so a mixed selection returns to its
 * mixed state.
 */
using System.Collections.Generic;  
using System.Linq;
using System;

namespace Evvavo.DesktopEditor.Commands
{
    public class SetObjectActivityCommand : Command
    {
        private readonly bool _newValue;
        private readonly Dictionary<int, bool> _oldValues;
        private readonly Action<List<ObjectController>> _callback;
        
        public SetObjectActivityCommand(List<ObjectController> objectControllers, bool newValue, Action<List<ObjectController>> callback = null)
        {
            _oldValues = new Dictionary<int, bool>();
            
            foreach (ObjectController controller in objectControllers)
            {
                // A repeated id in the list makes Dictionary.Add throw.
                _oldValues.Add(controller.Id, controller.ActiveSelf);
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
                controller.SetActive(_newValue);
            }

            _callback?.Invoke(objects);
            
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }

        protected override void Undo()
        {
            // Objects with no recorded value are left out instead of failing at the indexer.
            List<ObjectController> objects = GetObjects().Where(x => _oldValues.ContainsKey(x.Id)).ToList();
            foreach (ObjectController controller in objects)
            {
                controller.SetActive(_oldValues[controller.Id]);
            }

            _callback?.Invoke(objects);
            
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }
    }
}
