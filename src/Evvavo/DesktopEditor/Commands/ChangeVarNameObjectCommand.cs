/*
 * Records a variable-name change for one scene object as an undoable command. The constructor
 * captures the object's id, its current name and the new name, and registers itself with
 * CommandsManager only when the new name has visible characters. Execute and Undo both look the
 * object up again by id, so they act on whichever controller holds that id at that moment and do
 * nothing if it is gone. Each then sets the name, runs the callback and flags the project's
 * objects as changed.
 */
using System;

namespace Evvavo.DesktopEditor.Commands
{
    public class ChangeVarNameObjectCommand : Command
    {
        /// <summary>
        /// Stays false when the controller is null or the new name is null, empty or whitespace,
        /// and such a command is never registered.
        /// </summary>
        private readonly bool _isValid;
        private readonly int _objId;
        private readonly string _previousName;
        private readonly string _newName;
        private readonly Action<ObjectController> _callback;
        private readonly Action<ObjectController> _notValidCallback;

        public ChangeVarNameObjectCommand(
            ObjectController objectController,
            string newName,
            Action<ObjectController> callback = null,
            Action<ObjectController> notValidCallback = null)
        {
            if (objectController == null)
            {
                return;
            }

            _notValidCallback = notValidCallback;

            _objId = objectController.Id;
            _previousName = objectController?.VariableName;
            _newName = newName;
            _callback = callback;

            if (string.IsNullOrWhiteSpace(newName))
            {
                return;
            }

            _isValid = true;
            CommandsManager.AddCommand(this);
        }

        protected override void Execute()
        {
            ObjectController controller = GameStateData.GetObjectControllerInSceneById(_objId);
            if (!controller)
            {
                return;
            }
            
            if (!_isValid)
            {
                _notValidCallback?.Invoke(controller);
                return;
            }
            
            controller.SetVariableName(_newName);
            _callback?.Invoke(controller);

            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }
        

        protected override void Undo()
        {
            // An invalid command has nothing to revert, and unlike Execute this path skips the
            // not-valid callback.
            if (!_isValid)
            {
                return;
            }

            ObjectController controller = GameStateData.GetObjectControllerInSceneById(_objId);
            if (!controller)
            {
                return;
            }
            
            controller?.SetVariableName(_previousName);
            _callback?.Invoke(controller);
            
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }
    }
}
