/*
 * Reports whether the pointer is over screen-space UI, not counting world-space canvases. Reading
 * pointer data needs the active input module to be an EvvavoStandaloneInputModule, and one is
 * installed if it is absent. For each raycast target, the code caches whether its canvas is
 * world-space. The static caches are shared by all instances and cleared when any instance is
 * disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evvavo.DesktopEditor
{
    public class EditorCanvasEventSystem : MonoBehaviour
    {
        private static EvvavoStandaloneInputModule _evvavoStandaloneInputModule;
        
        /// <summary>
        /// Instance IDs of raycast targets already classified; a target lands in at most one set,
        /// so it is checked with TryGetComponent only once until the caches are cleared.
        /// </summary>
        private static HashSet<int> _worldSpaceCanvasCache = new HashSet<int>();
        private static HashSet<int> _overlayCanvasCache = new HashSet<int>();

        public static bool IsPointerOverUI => EventSystem.current
             && EventSystem.current.IsPointerOverGameObject()
             && !IsPointerOverWorldSpaceUI();
        

        public static bool IsPointerOverWorldSpaceUI()
        {
            if (!CheckInputModule() || _evvavoStandaloneInputModule.TryGetPointerData(out PointerEventData pointerData) == false)
            {
                return false;
            }

            GameObject target = pointerData.pointerCurrentRaycast.gameObject;
            
            if (!target)
                return false;
            
            int instanceId = target.GetInstanceID();
            
            bool result = false;

            if (_worldSpaceCanvasCache.Contains(instanceId))
            {
                return true;
            }

            if (_overlayCanvasCache.Contains(instanceId))
            {
                return false;
            }

            // Targets without a Graphic or canvas return false and are not cached, so they are
            // checked again on every call.
            if (target.TryGetComponent(out Graphic graphic) && graphic.canvas != null)
            {
                result = graphic.canvas.renderMode == RenderMode.WorldSpace;
            
                if (result)
                {
                    _worldSpaceCanvasCache.Add(instanceId);
                }
                else
                {
                    _overlayCanvasCache.Add(instanceId);
                }
            }

            return result;
        }

        private static bool CheckInputModule()
        {
            // Rebinds when the cached module was destroyed or the EventSystem switched to another
            // module.
            if (!_evvavoStandaloneInputModule || _evvavoStandaloneInputModule != EventSystem.current.currentInputModule)
            {
                if (EventSystem.current.currentInputModule is EvvavoStandaloneInputModule evvavoStandaloneInputModule)
                {
                    _evvavoStandaloneInputModule = evvavoStandaloneInputModule;
                }
                else
                {
                    // The previous module is disabled before the new one is added next to it on
                    // the EventSystem.
                    EventSystem.current.currentInputModule.enabled = false;
                    _evvavoStandaloneInputModule = EventSystem.current.gameObject.AddComponent<EvvavoStandaloneInputModule>();
                    _evvavoStandaloneInputModule.UpdateModule();
                }

                return _evvavoStandaloneInputModule;
            }

            return true;
        }


        private void OnDisable()
        {
            _worldSpaceCanvasCache.Clear();
            _overlayCanvasCache.Clear();
        }
    }
}
