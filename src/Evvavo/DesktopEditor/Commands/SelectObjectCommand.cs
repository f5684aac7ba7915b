/*
 * Changes the editor selection as an undoable command by remembering the ids of the previously
 * selected and the newly selected objects. Execute re-selects the target ids and Undo re-selects
 * the previous ids. Each step resolves the ids to controllers still in the scene and raises an
 * ObjectSelectedEvent built from them. It then passes that event to the callback and calls
 * OnEditorSelect on each controller. An empty id list raises the null event instead, so a change
 * to or from an empty selection can be undone too.
 */
using System.Collections.Generic;
using System;
using Evvavo.Core;

namespace Evvavo.DesktopEditor.Commands
{
    public class SelectObjectCommand : Command
    {
        private readonly Action<ObjectSelectedEvent> _changeObjectCallback;
        /// <summary>
        /// Ids are kept rather than controllers, so each step looks the objects up afresh and
        /// silently drops any that are no longer in the scene.
        /// </summary>
        private readonly List<int> _targetId = new List<int>();
        private readonly List<int> _previousId = new List<int>();
        
        /// <summary>
        /// With addToCommands false, the command is built but not registered with CommandsManager,
        /// and the caller decides what to do with it.
        /// </summary>
        public SelectObjectCommand(List<ObjectController> previousObject, List<ObjectController> targetObjects, Action<ObjectSelectedEvent> changeObjectCallback, bool addToCommands = true)
        {
            _targetId.Clear();
            _previousId.Clear();
            
            if (targetObjects != null)
            {
                foreach (ObjectController targetObject in targetObjects)
                {
                    _targetId.Add(targetObject.Id);
                }
            }
            
            if (previousObject != null)
            {
                foreach (ObjectController controller in previousObject)
                {
                    _previousId.Add(controller.Id);
                }
            }

            _changeObjectCallback = changeObjectCallback;
            
            if (addToCommands)
            {
                CommandsManager.AddCommand(this);
            }
        }

        protected override void Execute()
        {
            // The check uses the stored ids, not the resolved objects. If every target has since
            // left the scene, an event with an empty controller list is raised rather than the
            // null event.
            if (_targetId.Count > 0)
            {
                List<ObjectController> controllers = new List<ObjectController>();
                foreach (int id in _targetId)
                {
                    ObjectController controller = GameStateData.GetObjectControllerInSceneById(id);
                    if(controller != null)
                    {
                        controllers.Add(controller);
                    }
                }

                ObjectSelectedEvent evt = ObjectSelectedEvent.Create(controllers);
                EvvavoEditorEvents.RaiseEvent(evt);
                _changeObjectCallback?.Invoke(evt);
                
                foreach (ObjectController controller in controllers)
                {
                    controller.OnEditorSelect();
                }
            }
            else
            {
                EvvavoEditorEvents.RaiseEvent(ObjectSelectedEvent.NullEvent);
                _changeObjectCallback?.Invoke(default(ObjectSelectedEvent));
            }
        }
        
        protected override void Undo()
        {
            if (_previousId.Count > 0)
            {
                List<ObjectController> controllers = new List<ObjectController>();
                foreach (int id in _previousId)
                {
                    ObjectController controller = GameStateData.GetObjectControllerInSceneById(id);
                    if(controller != null)
                    {
                        controllers.Add(controller);
                    }
                }

                ObjectSelectedEvent evt = ObjectSelectedEvent.Create(controllers);
                
                EvvavoEditorEvents.RaiseEvent(evt);
                _changeObjectCallback?.Invoke(evt);
                
                foreach (ObjectController controller in controllers)
                {
                    controller.OnEditorSelect();
                }
            }
            else
            {
                EvvavoEditorEvents.RaiseEvent(ObjectSelectedEvent.NullEvent);
                _changeObjectCallback?.Invoke(ObjectSelectedEvent.NullEvent);
            }
        }
    }
}
