// Stand-in of Unity's UnityEngine.EventSystems.StandaloneInputModule: turns the mouse state of Input into pointer events; PressOn/ReleaseOn give the left button's press and release to a named element (the start's "click NAME").
namespace UnityEngine.EventSystems
{
    public class StandaloneInputModule : PointerInputModule
    {
        /// <summary>
        /// Fixed here; Unity reads this threshold from EventSystem.pixelDragThreshold, which
        /// defaults to 10.
        /// </summary>
        private const float DragThreshold = 10f;
        private const float DoubleClickTime = 0.3f;

        /// <summary>
        /// Unlike Unity's module, this Process sends no scroll events and no keyboard move, submit
        /// or cancel events.
        /// </summary>
        public override void Process()
        {
            Vector2 position = Input.mousePosition;
            for (var button = 0; button < 3; button++)
            {
                GetPointerData(kMouseLeftId - button, out var data, true);
                data.button = (PointerEventData.InputButton)button;
                data.delta = position - data.position;
                data.position = position;
                eventSystem.RaycastAll(data, m_RaycastResultCache);
                data.pointerCurrentRaycast = FindFirstRaycast(m_RaycastResultCache);
                m_RaycastResultCache.Clear();
                var target = data.pointerCurrentRaycast.gameObject;

                if (Input.GetMouseButtonDown(button))
                {
                    Press(data, target);
                }

                if (Input.GetMouseButtonUp(button))
                {
                    Release(data, target);
                }

                if (button == 0)
                {
                    HandlePointerExitAndEnter(data, target);
                    if (target && data.delta != Vector2.zero)
                    {
                        ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerMoveHandler);
                    }
                }

                Drag(data);
            }
        }

        /// <summary>Presses the left button on target, as if the pointer were over it.</summary>
        public void PressOn(GameObject target) => Press(LeftPointerOver(target), target);

        /// <summary>Releases the left button on target (a click when the press was on it too).</summary>
        public void ReleaseOn(GameObject target) => Release(LeftPointerOver(target), target);

        private PointerEventData LeftPointerOver(GameObject target)
        {
            GetPointerData(kMouseLeftId, out var data, true);
            data.button = PointerEventData.InputButton.Left;
            data.pointerCurrentRaycast = new RaycastResult { gameObject = target };
            return data;
        }

        /// <summary>
        /// Unity also sends initializePotentialDrag to the drag handler found here; this stub does
        /// not.
        /// </summary>
        private void Press(PointerEventData data, GameObject target)
        {
            data.eligibleForClick = true;
            data.dragging = false;
            data.pressPosition = data.position;
            data.pointerPressRaycast = data.pointerCurrentRaycast;
            if (ExecuteEvents.GetEventHandler<ISelectHandler>(target) != eventSystem.currentSelectedGameObject)
            {
                eventSystem.SetSelectedGameObject(null, data);
            }

            var press = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler)
                ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            var time = Time.unscaledTime;
            data.clickCount = press == data.lastPress && time - data.clickTime < DoubleClickTime ? data.clickCount + 1 : 1;
            data.clickTime = time;
            data.lastPress = press;
            data.pointerPress = press;
            data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(target);
        }

        /// <summary>
        /// Unlike Unity, the release sends no endDrag to a dragged object and no drop to the object
        /// under the pointer.
        /// </summary>
        private static void Release(PointerEventData data, GameObject target)
        {
            ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
            if (data.eligibleForClick && data.pointerPress == ExecuteEvents.GetEventHandler<IPointerClickHandler>(target))
            {
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
            }

            data.eligibleForClick = false;
            data.dragging = false;
            data.pointerPress = null;
            data.pointerDrag = null;
        }

        private static void Drag(PointerEventData data)
        {
            if (!data.pointerDrag)
            {
                return;
            }

            if (!data.dragging && (data.pressPosition - data.position).sqrMagnitude >= DragThreshold * DragThreshold)
            {
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
                data.dragging = true;
                if (data.pointerPress != data.pointerDrag)
                {
                    ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                    data.eligibleForClick = false;
                    data.pointerPress = null;
                }
            }

            if (data.dragging && data.delta != Vector2.zero)
            {
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
            }
        }
    }
}
