// Stand-in of Unity's UnityEngine.EventSystems.BaseInputModule.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    [RequireComponent(typeof(EventSystem))]
    public abstract class BaseInputModule : UIBehaviour
    {
        protected List<RaycastResult> m_RaycastResultCache = new List<RaycastResult>();

        protected EventSystem eventSystem => GetComponent<EventSystem>();

        public abstract void Process();

        public virtual void UpdateModule()
        {
        }

        public virtual bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }

        /// <summary>
        /// Unity skips candidates with a null gameObject; this stub returns the first entry as it
        /// is.
        /// </summary>
        protected static RaycastResult FindFirstRaycast(List<RaycastResult> candidates)
        {
            return candidates.Count > 0 ? candidates[0] : default;
        }

        /// <summary>Sends exit to the old hovered objects and enter to the new ones, up to their common parent.</summary>
        protected void HandlePointerExitAndEnter(PointerEventData currentPointerData, GameObject newEnterTarget)
        {
            // Unlike Unity, this leaves the pointer's hovered list untouched.
            var old = currentPointerData.pointerEnter;
            if (old == newEnterTarget)
            {
                return;
            }

            for (var t = old ? old.transform : null; t != null && !(newEnterTarget && newEnterTarget.transform.IsChildOf(t)); t = t.parent)
            {
                ExecuteEvents.Execute(t.gameObject, currentPointerData, ExecuteEvents.pointerExitHandler);
            }

            currentPointerData.pointerEnter = newEnterTarget;
            for (var t = newEnterTarget ? newEnterTarget.transform : null; t != null && !(old && old.transform.IsChildOf(t)); t = t.parent)
            {
                ExecuteEvents.Execute(t.gameObject, currentPointerData, ExecuteEvents.pointerEnterHandler);
            }
        }
    }
}
