/*
 * Renames one or more scene objects to a single shared name as an undoable command. The
 * constructor stores each object's current name by id. It registers the command only when the new
 * name has visible characters, and exposes that result through IsValid. Execute and Undo walk the
 * stored ids and look each object up again. They rename it through GameStateData, either to the
 * new name or back to its stored name, and run the callback and flag the scene once per renamed
 * object.
 */
using System.Collections.Generic;
using System;

namespace Evvavo.DesktopEditor.Commands
{
    public class RenameObjectCommand : Command
    {
        /// <summary>
        /// False when the collection is null or the name is null, empty or whitespace. Callers can
        /// read it right after construction to see whether the command was registered.
        /// </summary>
        public readonly bool IsValid;

        private readonly Dictionary<int, string> _previousNames;
        private readonly string _newName;
        private readonly Action<ObjectController> _callback;
        private readonly Action<ObjectController> _notValidCallback;

        public RenameObjectCommand(
            IReadOnlyCollection<ObjectController> objectControllers,
            string newName,
            Action<ObjectController> callback = null,
            Action<ObjectController> notValidCallback = null)
        {
            if (objectControllers == null)
            {
                return;
            }

            _notValidCallback = notValidCallback;
            _previousNames = new Dictionary<int, string>();
            
            foreach (ObjectController controller in objectControllers)
            {
                // Two controllers with the same id make Dictionary.Add throw.
                _previousNames.Add(controller.Id, controller.Name);
            }
            
            _newName = newName;
            _callback = callback;
            
            if (string.IsNullOrWhiteSpace(newName))
            {
                return;
            }

            IsValid = true;
            CommandsManager.AddCommand(this);
        }

        protected override void Execute()
        {
            foreach (KeyValuePair<int,string> previousName in _previousNames)
            {
                ObjectController controller = GameStateData.GetObjectControllerInSceneById(previousName.Key);
                // A missing object is skipped; the later ones are still renamed.
                if (!controller)
                {
                    continue;
                }
                
                // When the command is invalid, only the first object still in the scene gets the
                // not-valid callback, and then the loop stops.
                if (!IsValid)
                {
                    _notValidCallback?.Invoke(controller);
                    return;
                }
                
                GameStateData.RenameObject(controller, _newName, false);
                _callback?.Invoke(controller);

                ProjectData.ObjectsAreChanged = true;
                ProjectData.OnSceneObjectsChanged();
            }
        }

        protected override void Undo()
        {
            foreach (KeyValuePair<int,string> previousName in _previousNames)
            {
                ObjectController controller = GameStateData.GetObjectControllerInSceneById(previousName.Key);
                if (!controller)
                {
                    continue;
                }
                
                if (!IsValid)
                {
                    _notValidCallback?.Invoke(controller);
                    return;
                }

                GameStateData.RenameObject(controller, previousName.Value, false);
                _callback?.Invoke(controller);
                
                ProjectData.ObjectsAreChanged = true;
                ProjectData.OnSceneObjectsChanged();
            }
        }
    }
}
