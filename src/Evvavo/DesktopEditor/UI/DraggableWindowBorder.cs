/*
 * Moves the enclosing BaseWindow by each drag delta, re-clamping it so its centre stays on screen,
 * and raises it on pointer down.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evvavo.DesktopEditor.UI
{
    /// <summary>
    /// Позволяет перетаскивать окно за его границы или шапку
    /// </summary>
    public class DraggableWindowBorder : MonoBehaviour, IDragHandler, IPointerDownHandler
    {
        private BaseWindow _window;
        
        private void Start()
        {
            _window = GetComponentInParent<BaseWindow>();
        }

        public void OnDrag(PointerEventData eventData)
        {
            _window.transform.position += new Vector3(eventData.delta.x, eventData.delta.y, 0);
            // Clamping after every drag step pulls the window back as soon as it crosses an edge,
            // not when the drag ends.
            WindowUtils.ConstraintWindowCenterOnScreen(_window.RectTransform);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            _window.SetOnTop();
        }
    }
}
