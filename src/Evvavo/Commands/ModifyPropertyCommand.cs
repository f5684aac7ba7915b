using System;
using System.Collections.Generic;
using System.Linq;
using Evvavo.Data.ServerData;
using Evvavo.DesktopEditor.Commands;
using Evvavo.DesktopEditor.UI;

namespace Evvavo.Commands
{
    /// <summary>
    /// Sets one plain or resource property across several scene objects as an undoable command. The
    /// constructor stores each controller's old value: PreModifyValue when the command registers
    /// itself and PreviousValue when it does not. Execute and Undo send each value through
    /// TrySetResource first. They fall back to SetInspectorPropertyValue only for non-resource
    /// commands, then mark the project changed and refresh the inspector from the first property
    /// name. On undo, differing old values show as "-".
    /// </summary>
    public class ModifyPropertyCommand : Command, IChangeValueCommand
    {
        private readonly Dictionary<int, string> _controlledIdToPropertyName = new Dictionary<int, string>();
        private readonly Dictionary<int, object> _oldValues = new Dictionary<int, object>();
        private readonly Dictionary<int, object> _preModifiedValues = new Dictionary<int, object>();
        private readonly bool _isResource;
        private object _value;

        public ModifyPropertyCommand(
            IEnumerable<InspectorPropertyInfo> infos,
            object value,
            bool isResource = false,
            bool addCommand = true)
        {
            foreach (InspectorPropertyInfo i in infos)
            {
                // Example: with addCommand false the command is built without registration, and
                // PreviousValue becomes the value Undo restores.
                _oldValues.Add(i.ControllerId, addCommand ? i.PreModifyValue : i.PreviousValue);
                _controlledIdToPropertyName.Add(i.ControllerId, i.Property.Name);
                _preModifiedValues.Add(i.ControllerId, i.PreModifyValue);
            }

            _value = value;
            _isResource = isResource;
            if (addCommand)
            {
                CommandsManager.AddCommand(this);
            }
        }

        protected override void Execute()
        {
            foreach ((int controllerId, string propertyName) in _controlledIdToPropertyName)
            {
                ObjectController controller = GameStateData.GetObjectControllerInSceneById(controllerId);
                if (!TrySetResource(controller, propertyName, _value))
                {
                    // This line is reached only when TrySetResource returned false, which happens
                    // only when _isResource is false, so the flag passed here is always false.
                    controller.SetInspectorPropertyValue(propertyName, _value, _isResource);
                }
            }

            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
            // Unlike ChangeCollectionItemCommand, the inspector refresh here runs after the
            // scene-changed notification.
            InspectorPropertyField.ModifyProperty(_controlledIdToPropertyName.First().Value, _value);
        }

        protected override void Undo()
        {
            foreach ((int controllerId, string propertyName) in _controlledIdToPropertyName)
            {
                ObjectController controller = GameStateData.GetObjectControllerInSceneById(controllerId);
                object oldValue = _oldValues[controllerId];
                if (!TrySetResource(controller, propertyName, oldValue))
                {
                    controller.SetInspectorPropertyValue(propertyName, oldValue, _isResource);
                }
            }

            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();

            object ctrlValue = _oldValues.Values.Distinct().Count() > 1 ? "-" : _oldValues.First().Value;

            InspectorPropertyField.ModifyProperty(_controlledIdToPropertyName.First().Value, ctrlValue);
        }

        /// <summary>
        /// Returns false without touching the controller for non-resource commands. Otherwise it
        /// stores a resource reference by GUID string and returns true.
        /// </summary>
        private bool TrySetResource(ObjectController controller, string propertyName, object value)
        {
            if (!_isResource)
            {
                return false;
            }

            if (value == null)
            {
                // A null value clears the resource instead of reaching ToString.
                controller.SetResource(propertyName, null);
            }
            else
            {
                // A ResourceDto yields its Guid, and any other object yields ToString(), so a GUID
                // already held as a string passes through unchanged.
                string resourceGuid = value is ResourceDto resourceDto ? resourceDto.Guid : value.ToString();
                controller.SetResource(propertyName, resourceGuid);
            }

            return true;
        }

        public void SetNewValue(object value)
        {
            _value = value;
        }
    }
}
