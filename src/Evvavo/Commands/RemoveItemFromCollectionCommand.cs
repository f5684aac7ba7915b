using System.Collections.Generic;
using System.Linq;
using Evvavo.DesktopEditor.Commands;
using Evvavo.DesktopEditor.UI;

namespace Evvavo.Commands
{
    /// <summary>
    /// Removes the item at one index from a collection property across several scene objects as an
    /// undoable command. The constructor saves each controller's item at that index before anything
    /// is removed, then registers the command. Execute removes that index from every controller and
    /// drops the matching inspector row. Undo reinserts each saved item at the same index, re-adds
    /// the row and refreshes it.
    /// </summary>
    public class RemoveItemFromCollectionCommand : Command
    {
        private readonly Dictionary<int, string> _properties = new Dictionary<int, string>();
        private readonly Dictionary<int, object> _oldRawValues = new Dictionary<int, object>();

        private readonly int _arrayIndex;
        
        public RemoveItemFromCollectionCommand(IEnumerable<InspectorPropertyInfo> infos, int arrayIndex)
        {
            _arrayIndex = arrayIndex;

            foreach (InspectorPropertyInfo i in infos)
            {
                _properties.Add(i.ControllerId, i.Property.Name);

                // The raw value must be an IList for this cast, and _arrayIndex must lie within it
                // when the command is built, or the indexer throws.
                var rawValue = (System.Collections.IList) i.Controller?.GetRawValue(i.Property.Name);
                _oldRawValues.Add(i.ControllerId, rawValue[_arrayIndex]);
            }

            CommandsManager.AddCommand(this);
        }

        protected override void Execute()
        {
            string propertyName;
            foreach ((int controllerId, string property) in _properties)
            {
                propertyName = property;
                // Every controller uses the same index, unlike AddItemToCollectionCommand, which
                // tracks one index per controller.
                GameStateData.GetObjectControllerInSceneById(controllerId).RemoveItemFromCollection(propertyName, _arrayIndex);
            }

            string name = _properties.First().Value;

            ArrayPropertyField.RemovePropertyFieldMember(name, _arrayIndex);

            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }

        protected override void Undo()
        {
            foreach ((int controllerId, string property) in _properties)
            {
                // Reinserts the exact object saved in the constructor at its original position, so
                // later items shift back into place.
                GameStateData.GetObjectControllerInSceneById(controllerId).AddItemToCollection(property, _oldRawValues[controllerId], _arrayIndex);
            }

            string propertyName = _properties.First().Value;
            string name = _properties.First().Value;

            ArrayPropertyField.AddPropertyFieldMember(name, _arrayIndex);
            InspectorPropertyField.ModifyProperty(propertyName, null, _arrayIndex);

            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }
    }
}
