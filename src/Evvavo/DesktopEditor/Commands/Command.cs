using System.Collections.Generic;
using System.Linq;
using Evvavo.Data;

namespace Evvavo.DesktopEditor.Commands
{
    /// <summary>
    /// Base of the editor's commands. Objects are kept by id, so a command finds the live
    /// controllers after they were deleted and spawned again.
    /// </summary>
    public abstract class Command : ICommand
    {
        private List<int> _objectIds = new List<int>();

        /// <summary>
        /// Spawn parameters saved by instance id; null until the first SaveObject.
        /// </summary>
        protected Dictionary<int, SpawnInitParams> SpawnInitParams;

        /// <summary>
        /// Whether the command's change is in the scene now; undo does nothing otherwise.
        /// </summary>
        public bool Executed { get; set; }

        protected abstract void Execute();

        protected abstract void Undo();

        void ICommand.Execute()
        {
            Execute();
            Executed = true;
        }

        void ICommand.Undo()
        {
            if (!Executed)
            {
                return;
            }

            Undo();
            Executed = false;
        }

        protected void SaveObjects(List<ObjectController> controllers)
        {
            _objectIds = controllers.Where(x => x != null).Select(x => x.Id).ToList();
        }

        protected void SaveObject(SpawnInitParams spawnInitParams)
        {
            SpawnInitParams ??= new Dictionary<int, SpawnInitParams>();
            SpawnInitParams[spawnInitParams.IdInstance] = spawnInitParams;
            if (!_objectIds.Contains(spawnInitParams.IdInstance))
            {
                _objectIds.Add(spawnInitParams.IdInstance);
            }
        }

        /// <summary>
        /// The saved objects that are in the scene now.
        /// </summary>
        protected List<ObjectController> GetObjects()
        {
            return _objectIds.Select(GameStateData.GetObjectControllerInSceneById).Where(x => x).ToList();
        }
    }
}
