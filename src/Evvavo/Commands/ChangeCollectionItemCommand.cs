/*
 * Replaces one element of a collection property across several scene objects as an undoable
 * command. The constructor reads each controller's current element at the index as the value to
 * restore, and registers the command only when addCommand is true. Execute writes the same _value
 * at that index on every controller and refreshes the inspector for the first property name. Undo
 * writes back each controller's own old value. SetNewValue swaps the value used by later Execute
 * calls without applying it.
 */
using System.Collections.Generic;
using System.Linq;
using Evvavo.DesktopEditor.Commands;
using Evvavo.DesktopEditor.UI;

namespace Evvavo.Commands
{
    public class ChangeCollectionItemCommand : Command, IChangeValueCommand
    {
        private readonly Dictionary<int, string> _properties = new Dictionary<int, string>();
        private readonly Dictionary<int, object> _preModifiedValues = new Dictionary<int, object>();
        private readonly Dictionary<int, object> _oldValues = new Dictionary<int, object>();

        private System.Action _updateInspectorAction;

        private readonly int _arrayIndex;
        private object _value;
        
        public ChangeCollectionItemCommand(
            IEnumerable<InspectorPropertyInfo> infos, 
            object value, 
            int index, 
            bool addCommand)
        {
            foreach (InspectorPropertyInfo i in infos)
            {
                _properties.Add(i.ControllerId, i.Property.Name);
                // With a null Controller, the ?. operator records null as the old value for that
                // id.
                _oldValues.Add(i.ControllerId, i.Controller?.GetArrayRawValue(i.Property.Name, index));
                _preModifiedValues.Add(i.ControllerId, i.PreModifyValue);
            }

            _arrayIndex = index;
            _value = value;

            if (addCommand)
            {
                CommandsManager.AddCommand(this);
            }
        }

        protected override void Execute()
        {
            foreach ((int controllerId, string propertyName) in _properties)
            {
                GameStateData.GetObjectControllerInSceneById(controllerId).SetArrayFromInspector(propertyName, _value, _arrayIndex);
            }

            InspectorPropertyField.ModifyProperty(_properties.First().Value, _value, _arrayIndex);

            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }

        protected override void Undo()
        {
            foreach ((int controllerId, string propertyName) in _properties)
            {
                var controller = GameStateData.GetObjectControllerInSceneById(controllerId);
                if (_oldValues.TryGetValue(controllerId, out object value)) 
                {
                    controller.SetArrayFromInspector(propertyName, value, _arrayIndex);
                }
            }

            // Distinct uses Equals, so old values of 4 and 4 show 4 in the inspector, while 4 and
            // 7 show "-" for mixed values.
            object ctrlValue = _oldValues.Values.Distinct().Count() > 1 ? "-" : _oldValues.First().Value;

            InspectorPropertyField.ModifyProperty(_properties.First().Value, ctrlValue, _arrayIndex);

            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }

        public void SetNewValue(object newValue)
        {
            _value = newValue;
        }
    }
}
