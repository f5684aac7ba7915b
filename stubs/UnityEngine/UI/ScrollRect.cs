// Stand-in of Unity's UnityEngine.UI.ScrollRect: the wheel moves the content inside the viewport and raises onValueChanged.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IScrollHandler
    {
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public RectTransform content { get; set; }

        public RectTransform viewport { get; set; }

        public float scrollSensitivity { get; set; } = 1f;

        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        /// <summary>
        /// (0, 1) shows the content's top left corner, (1, 0) its bottom right; an axis on which the
        /// content fits the viewport reads 0 horizontally and 1 vertically.
        /// </summary>
        public Vector2 normalizedPosition
        {
            get
            {
                var hidden = Hidden();
                var offset = content ? content.anchoredPosition : Vector2.zero;
                return new Vector2(hidden.x > 0f ? -offset.x / hidden.x : 0f, hidden.y > 0f ? 1f - offset.y / hidden.y : 1f);
            }
        }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive() || !content)
            {
                return;
            }

            var hidden = Hidden();
            var position = content.anchoredPosition - new Vector2(data.scrollDelta.x, -data.scrollDelta.y) * scrollSensitivity;
            content.anchoredPosition = new Vector2(Mathf.Clamp(position.x, -Mathf.Max(hidden.x, 0f), 0f), Mathf.Clamp(position.y, 0f, Mathf.Max(hidden.y, 0f)));
            onValueChanged.Invoke(normalizedPosition);
        }

        private Vector2 Hidden()
        {
            var view = viewport ? viewport : (RectTransform)transform;
            return content ? content.rect.size - view.rect.size : Vector2.zero;
        }
    }
}
