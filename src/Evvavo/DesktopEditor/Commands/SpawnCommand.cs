/*
 * Spawns scene objects from spawn parameters as an undoable command. Either constructor copies the
 * parameters and registers the command. Execute spawns from the inherited SpawnInitParams values
 * when that property is set, and from the constructor's list otherwise. Undo deletes the objects
 * returned by GetObjects. GetExecutedCommand builds a command already marked as executed and
 * records its parameters without spawning anything itself.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using Evvavo.Data;
using Evvavo.Core;

namespace Evvavo.DesktopEditor.Commands
{
    public class SpawnCommand : Command
    {
        private Action UndoExecuted;
        private readonly List<SpawnInitParams> _spawnInitParams = new List<SpawnInitParams>();
        
        public SpawnCommand(List<SpawnInitParams> spawnInitParams, Action undoExecuted = null)
        {
            foreach (SpawnInitParams initParam in spawnInitParams)
            {
                _spawnInitParams.Add(initParam);
            }
            CommandsManager.AddCommand(this);
            UndoExecuted = undoExecuted;
        }
        
        public SpawnCommand(SpawnInitParams spawnInitParams, Action undoExecuted = null)
        {
            _spawnInitParams.Add(spawnInitParams);
            CommandsManager.AddCommand(this);
            UndoExecuted = undoExecuted;
        }

        protected override void Execute()
        {
            if (SpawnInitParams != null)
            {
                SpawnObjects(SpawnInitParams.Values.ToList());
            }
            else
            {
                SpawnObjects(_spawnInitParams);
            }
        }

        private void SpawnObjects(List<SpawnInitParams> spawnInitParams)
        {
            List<ObjectController> spawnedControllers = new List<ObjectController>();
            foreach (SpawnInitParams initParam in spawnInitParams)
            {
                // The variable name is passed through GetValidVarName before spawning, and the
                // result is written back into the parameter object. A later Execute therefore
                // starts from the adjusted name.
                initParam.VariableName = GameStateData.GetValidVarName(initParam.VariableName);
                ObjectController objectController = ObjectSpawnManager.SpawnObject(initParam);
                spawnedControllers.Add(objectController);
                SaveObject(initParam);
            }

            // Game and platform modes are applied only after the whole batch has spawned, with the
            // current mode passed as both arguments.
            foreach (ObjectController spawnedController in spawnedControllers)
            {
                spawnedController.ExecuteSwitchGameModeOnObject(ProjectData.GameMode, ProjectData.GameMode);
                spawnedController.ExecuteSwitchPlatformModeOnObject(ProjectData.PlatformMode, ProjectData.PlatformMode);
            }
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }

        protected override void Undo()
        {
            List<ObjectController> controllers = GetObjects();
            // The controllers are saved again before they are deleted, while they still exist.
            SaveObjects(controllers);
            
            foreach (ObjectController controller in controllers)
            {
                controller?.Delete();
            }
            
            UndoExecuted?.Invoke();
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }

        /// <summary>
        /// Unlike the constructor alone, this sets Executed and records each parameter through
        /// SaveObject, as SpawnObjects does after spawning. It then flags the scene as changed.
        /// </summary>
        public static SpawnCommand GetExecutedCommand(SpawnInitParams spawnInitParams, Action undoExecuted = null)
        {
            SpawnCommand command = new SpawnCommand(spawnInitParams, undoExecuted){ Executed = true };

            foreach (SpawnInitParams initParams in command._spawnInitParams)
            {
                command.SaveObject(initParams);
            }
            
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
            
            return command;
        }
    }
}
