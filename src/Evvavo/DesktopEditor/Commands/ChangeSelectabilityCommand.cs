/*
 * Records each controller's SelectableInEditor value by Id, saves the objects through the base
 * class, then registers itself with CommandsManager. Execute gives one new value to every saved
 * object. Undo restores each recorded value, limited to objects whose Id was recorded. Both then
 * pass the affected controllers to the optional callback and mark the scene objects as changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evvavo.DesktopEditor.Commands
{
    public class ChangeSelectabilityCommand : Command
    {
        private readonly bool _newValue;
        /// <summary>
        /// Keyed by controller Id; Dictionary.Add throws if the input list holds two controllers
        /// with the same Id.
        /// </summary>
        private readonly Dictionary<int, bool> _oldValues;
        private readonly Action<List<ObjectController>> _callback;

        public ChangeSelectabilityCommand(List<ObjectController> objectControllers, bool newValue, Action<List<ObjectController>> callback = null)
        {
            _oldValues = new Dictionary<int, bool>();
            foreach (ObjectController controller in objectControllers)
            {
                // Values are captured before anything changes, so Undo can restore mixed states:
                // two objects at true and false, both set to false, come back as true and false.
                _oldValues.Add(controller.Id, controller.SelectableInEditor);
            }
            
            SaveObjects(objectControllers);
            _newValue = newValue;
            _callback = callback;
            
            // Registration is the last step, so every field is already set when the command
            // reaches CommandsManager.
            CommandsManager.AddCommand(this);
        }

        protected override void Execute()
        {
            List<ObjectController> objectControllers = GetObjects();
            
            foreach (ObjectController controller in objectControllers)
            {
                controller.SelectableInEditor = _newValue;
            }
            _callback?.Invoke(objectControllers);
            
            // The dirty flag is set before the change notification is raised.
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }

        protected override void Undo()
        {
            // Only Ids present in _oldValues are kept, so the indexer below always finds its key.
            List<ObjectController> objectControllers = GetObjects().Where(x => _oldValues.ContainsKey(x.Id)).ToList();
            
            foreach (ObjectController controller in objectControllers)
            {
                controller.SelectableInEditor = _oldValues[controller.Id];
            }
            _callback?.Invoke(objectControllers);
            
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }
    }
}
