/*
 * Records a reparenting of hierarchy objects so it can be redone and undone. The constructor works
 * out where the moved objects will be inserted, based on the drop action. It also records each
 * moved object's parent id, index and LockChildren flag, saves the objects and registers itself
 * with CommandsManager. Execute moves the saved objects under the new parent at consecutive
 * indexes starting from that insertion point. Undo returns each one to its recorded parent and
 * index and restores LockChildren. Both end by raising the same three ProjectData change
 * notifications.
 */
using System.Collections.Generic;
using System.Linq;
using Evvavo.DesktopEditor.Commands;

namespace Evvavo.Commands
{
    public class SetParentCommand : Command
    {
        /// <summary>
        /// Id of the destination parent, or -1 when newParent is null and the objects go to the
        /// scene root; Execute resolves it through GetObjectControllerInSceneById.
        /// </summary>
        private readonly int _newParentId;
        /// <summary>
        /// Snapshots keyed by controller Id, filled only for the objects that actually move; Undo
        /// reads all three for each object returned by GetObjects.
        /// </summary>
        private readonly Dictionary<int, int> _oldParents;
        private readonly Dictionary<int, int> _oldIndexes;
        private readonly Dictionary<int, bool> _oldLockChildren;
        /// <summary>
        /// Insertion index of the first moved object, counted in the destination's child list with
        /// the moved objects already taken out of it.
        /// </summary>
        private readonly int _index;

        public SetParentCommand(List<ObjectController> children, ObjectController newParent, ObjectController dropTarget, HierarchyDropAction dropAction)
        {
            _newParentId = newParent?.Id ?? -1;

            // Removing the moving objects first keeps their current slots out of the index math.
            // Example: siblings [A,B,C,D], moving B, dropped after C: the filtered list is
            // [A,C,D], so IndexOf(C)+1 gives 2 and B lands right after C.
            var filteredObjects = (newParent != null ? newParent.Children : GameStateData.GetRootObjectsScene()).Except(children).ToList();
            // Leaves the new parent out of the moved set, so an object is never made its own
            // child.
            var newChildObjects = children.Where(x => x != newParent).ToList();

            switch (dropAction)
            {
                case HierarchyDropAction.SetLastChild:
                    _index = filteredObjects.Count;
                    break;
                case HierarchyDropAction.SetNextSibling:
                    _index = filteredObjects.IndexOf(dropTarget) + 1;
                    break;
                case HierarchyDropAction.SetPrevSibling:
                    // The moved objects take the drop target's slot and push the target down after
                    // them.
                    _index = filteredObjects.IndexOf(dropTarget);
                    break;
            }
            
            _oldParents = new Dictionary<int, int>();
            _oldIndexes = new Dictionary<int, int>();
            _oldLockChildren = new Dictionary<int, bool>();
            foreach (var controller in newChildObjects)
            {
                _oldParents.Add(controller.Id, controller.ParentId);
                _oldIndexes.Add(controller.Id, controller.Index);
                _oldLockChildren.Add(controller.Id, controller.LockChildren);
            }
            // Saves the same filtered list the snapshots were built from, so Undo finds a snapshot
            // entry for every saved object.
            SaveObjects(newChildObjects);
            CommandsManager.AddCommand(this);
        }

        protected override void Execute()
        {
            var children = GetObjects();
            
            if(children == null)
                return;
            
            foreach (var child in children)
            {
                // To correctly position items in the main hierarchy list
                child.Index = -1;
            }

            // Each child takes the next slot, so the moved objects stay together in GetObjects
            // order; with _index 2 and three children they land at 2, 3 and 4.
            var currentIndex = _index;
            foreach (var child in children)
            {
                var newParent = GameStateData.GetObjectControllerInSceneById(_newParentId);

                child.SetParent(newParent, currentIndex, false);
                currentIndex++;
            }
            
            ProjectData.OnParentChangedObjects(children);
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }

        protected override void Undo()
        {
            var children = GetObjects();
            
            if(children == null)
                return;
            
            // Children are restored one by one in ascending order of their saved index, each to
            // its saved index under its saved parent.
            foreach (var child in children.OrderBy(x => _oldIndexes[x.Id]))
            {
                // A recorded -1 (an object that was at the root) is looked up the same way Execute
                // looks up _newParentId.
                var oldParent = GameStateData.GetObjectControllerInSceneById(_oldParents[child.Id]);
                child.LockChildren = _oldLockChildren[child.Id];
                child.SetParent(oldParent, _oldIndexes[child.Id], false);
            }
            
            ProjectData.OnParentChangedObjects(children);
            ProjectData.ObjectsAreChanged = true;
            ProjectData.OnSceneObjectsChanged();
        }
    }
}
