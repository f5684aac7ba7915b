/*
 * Adds one new item to a collection property on one or more scene objects as an undoable command.
 * The constructor maps each controller id to its property name and registers the command with
 * CommandsManager. Execute asks every controller to append an item, keeps each controller's
 * resulting last index, and then adds and refreshes one inspector array row for the first property
 * name. Undo removes the item at each controller's own recorded index and removes that inspector
 * row.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Evvavo.DesktopEditor.Commands;
using Evvavo.DesktopEditor.UI;

namespace Evvavo.Commands
{
    public class AddItemToCollectionCommand : Command
    {
        /// <summary>
        /// Keyed by controller id, so Dictionary.Add throws if two infos share a controller id.
        /// </summary>
        private readonly Dictionary<int, string> _properties = new Dictionary<int, string>();
        private int _arrayIndex;
        /// <summary>
        /// Filled only by Execute, and Undo reads from it, so Undo depends on an earlier Execute.
        /// </summary>
        private readonly Dictionary<int, int> _arrayIndexes = new Dictionary<int, int>();
        
        public AddItemToCollectionCommand(IEnumerable<InspectorPropertyInfo> infos)
        {
            foreach (InspectorPropertyInfo i in infos)
            {
                _properties.Add(i.ControllerId, i.Property.Name);
            }

            CommandsManager.AddCommand(this);
        }

        protected override void Execute()
        {
            string propertyName;
            
            foreach ((int controllerId, string property) in _properties)
            {
                propertyName = property;

                System.Collections.IEnumerable collection = GameStateData.GetObjectControllerInSceneById(controllerId).AddItemToCollection(propertyName);
                // Index of the new last item: a size of 3 gives 2, and an empty result gives 0.
                // The value from the last controller iterated is the one kept for the inspector;
                // each controller's own index is kept for Undo.
                _arrayIndex = Mathf.Max(0, PropertiesConverter.GetCollectionSize(collection) - 1);
                _arrayIndexes[controllerId] = _arrayIndex;
            }

            // First() throws on an empty map; the inspector is driven only by the first entry's
            // property name.
            propertyName = _properties.First().Value;

            ArrayPropertyField.AddPropertyFieldMember(propertyName, _arrayIndex);
            InspectorPropertyField.ModifyProperty(propertyName, null, _arrayIndex);

            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }

        protected override void Undo()
        {
            string propertyName;
            foreach ((int controllerId, string property) in _properties)
            {
                propertyName = property;
                // Each controller gets its own index here rather than the shared _arrayIndex,
                // because collections of different sizes end at different positions.
                GameStateData.GetObjectControllerInSceneById(controllerId).RemoveItemFromCollection(propertyName, _arrayIndexes[controllerId]);
            }

            ArrayPropertyField.RemovePropertyFieldMember(_properties.First().Value, _arrayIndex);

            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }
    }
}
