// Stand-in of Unity's UnityEngine.EventSystems.EventSystem: selection, pointer raycasts and the input module's tick.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_Systems = new List<EventSystem>();
        private GameObject m_Selected;
        private bool m_Selecting;
        private BaseInputModule m_Module;

        public static EventSystem current => s_Systems.Count > 0 ? s_Systems[0] : null;

        public GameObject currentSelectedGameObject => m_Selected;

        /// <summary>The first active input module on this object; it changes when that one is disabled.</summary>
        public BaseInputModule currentInputModule
        {
            get
            {
                if (!m_Module || !m_Module.IsActive())
                {
                    m_Module = Array.Find(GetComponents<BaseInputModule>(), m => m.IsActive());
                }

                return m_Module;
            }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A call made during another selection returns silently here; Unity logs an error for
            // it before returning.
            if (m_Selecting || selected == m_Selected)
            {
                return;
            }

            m_Selecting = true;
            ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.deselectHandler);
            m_Selected = selected;
            ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.selectHandler);
            m_Selecting = false;
        }

        public bool IsPointerOverGameObject()
        {
            return IsPointerOverGameObject(PointerInputModule.kMouseLeftId);
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            var module = currentInputModule;
            return module && module.IsPointerOverGameObject(pointerId);
        }

        /// <summary>
        /// Fills raycastResults with the active raycast-target graphics whose rectangle holds the
        /// pointer, topmost first: higher canvas sorting order, then later in the hierarchy.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            // Unity gathers hits from every active raycaster, physics ones included, and sorts
            // them with its own comparer; this stub tests only active Graphic rectangles and
            // orders them by canvas sorting order, then by hierarchy.
            raycastResults.Clear();
            var hits = new List<(Graphic graphic, int order, Vector3 world)>();
            foreach (var graphic in Graphic.s_Active.ToArray())
            {
                var canvas = graphic ? graphic.canvas : null;
                if (!canvas || !graphic.raycastTarget || !graphic.isActiveAndEnabled || !canvas.isActiveAndEnabled
                    || graphic.GetComponentsInParent<CanvasGroup>().Any(g => !g.blocksRaycasts))
                {
                    continue;
                }

                var rect = graphic.rectTransform;
                var camera = CameraOf(graphic.gameObject);
                if (RectTransformUtility.RectangleContainsScreenPoint(rect, eventData.position, camera)
                    && RectTransformUtility.ScreenPointToWorldPointInRectangle(rect, eventData.position, camera, out var world))
                {
                    hits.Add((graphic, canvas.sortingOrder, world));
                }
            }

            var sorted = hits.OrderByDescending(h => h.order).ThenByDescending(h => HierarchyPath(h.graphic.transform), Comparer<List<int>>.Create(ComparePaths)).ToList();
            for (var i = 0; i < sorted.Count; i++)
            {
                raycastResults.Add(new RaycastResult
                {
                    gameObject = sorted[i].graphic.gameObject, index = i, depth = sorted.Count - i, sortingOrder = sorted[i].order,
                    worldPosition = sorted[i].world, screenPosition = eventData.position
                });
            }
        }

        /// <summary>The camera that sees the canvas of go; null for an overlay canvas.</summary>
        internal static Camera CameraOf(GameObject go)
        {
            var canvas = go ? go.GetComponentInParent<Canvas>() : null;
            if (!canvas || canvas.renderMode == RenderMode.ScreenSpaceOverlay)
            {
                return null;
            }

            return canvas.worldCamera ? canvas.worldCamera : canvas.renderMode == RenderMode.WorldSpace ? Camera.main : null;
        }

        private static List<int> HierarchyPath(Transform transform)
        {
            var path = new List<int>();
            for (var t = transform; t != null; t = t.parent)
            {
                path.Insert(0, t.GetSiblingIndex());
            }

            return path;
        }

        private static int ComparePaths(List<int> a, List<int> b)
        {
            for (var i = 0; i < Math.Min(a.Count, b.Count); i++)
            {
                if (a[i] != b[i])
                {
                    return a[i].CompareTo(b[i]);
                }
            }

            return a.Count.CompareTo(b.Count);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            s_Systems.Add(this);
        }

        protected override void OnDisable()
        {
            s_Systems.Remove(this);
            base.OnDisable();
        }

        protected virtual void Update()
        {
            // Unity's Update also calls UpdateModule on every input module and switches modules
            // through ShouldActivateModule; this stub only runs Process on the current one.
            var module = current == this ? currentInputModule : null;
            if (module)
            {
                module.Process();
            }
        }
    }
}
