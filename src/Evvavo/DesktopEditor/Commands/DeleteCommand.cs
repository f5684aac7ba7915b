/*
 * Deletes a set of scene objects as an undoable command. The constructor stores the controllers
 * through SaveObjects and also snapshots each one's spawn parameters. Execute deletes whatever
 * GetObjects returns. Undo spawns fresh objects from those snapshots rather than reusing the
 * deleted controllers, applies the current modes, and calls the undo callback.
 */
using System.Collections.Generic;
using System;
using Evvavo.Data;
using Evvavo.Core;

namespace Evvavo.DesktopEditor.Commands
{
    public class DeleteCommand : Command
    {
        private Action _undoExecuted;
        private Action _redoExecuted;
        /// <summary>
        /// Holds one entry per controller, in the order given. The snapshot is taken at
        /// construction, so undo restores the state the objects had then.
        /// </summary>
        private List<SpawnInitParams> _spawnInitParams = new List<SpawnInitParams>();

        public DeleteCommand(List<ObjectController> controllers, Action undoExecuted = null, Action redoExecuted = null)
        {
            SaveObjects(controllers);
            foreach (ObjectController controller in controllers)
            {
                _spawnInitParams.Add(controller.GetSpawnInitParams());
            }
            
            CommandsManager.AddCommand(this);
            _undoExecuted = undoExecuted;
            _redoExecuted = redoExecuted;
        }

        protected override void Execute()
        {
            foreach (ObjectController controller in GetObjects())
            {
                controller?.Delete();
            }

            _redoExecuted?.Invoke();
            
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }

        protected override void Undo()
        {
            List<ObjectController> spawnedControllers = new List<ObjectController>();
            foreach (SpawnInitParams initParams in _spawnInitParams)
            {
                ObjectController spawnedController = ObjectSpawnManager.SpawnObject(initParams);
                spawnedControllers.Add(spawnedController);
            }

            // Modes are applied in a second pass, after every object in the list has been spawned.
            foreach (ObjectController spawnedController in spawnedControllers)
            {
                spawnedController.ExecuteSwitchGameModeOnObject(ProjectData.GameMode, ProjectData.GameMode);
                spawnedController.ExecuteSwitchPlatformModeOnObject(ProjectData.PlatformMode, ProjectData.PlatformMode);
            }
            
            _undoExecuted?.Invoke();
            
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }
    }
}
