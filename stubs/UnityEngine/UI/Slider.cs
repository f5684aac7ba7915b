// Stand-in of Unity's UnityEngine.UI.Slider: value kept inside [minValue, maxValue] (rounded for whole numbers); a left press or drag sets it from the pointer's place along its own rect, left to right.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Slider : Selectable, IDragHandler
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private bool m_WholeNumbers;
        [SerializeField] protected float m_Value;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float minValue
        {
            get => m_MinValue;
            set
            {
                m_MinValue = value;
                Set(m_Value);
            }
        }

        public float maxValue
        {
            get => m_MaxValue;
            set
            {
                m_MaxValue = value;
                Set(m_Value);
            }
        }

        public bool wholeNumbers
        {
            get => m_WholeNumbers;
            set
            {
                m_WholeNumbers = value;
                Set(m_Value);
            }
        }

        public virtual float value
        {
            get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value;
            set => Set(value);
        }

        public virtual void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            if (MayDrag(eventData))
            {
                base.OnPointerDown(eventData);
                // Unlike Unity, there is no handle, so a press always moves the value to the
                // pointer rather than keeping a handle's grab offset.
                UpdateDrag(eventData);
            }
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (MayDrag(eventData))
            {
                UpdateDrag(eventData);
            }
        }

        private bool MayDrag(PointerEventData eventData) => IsActive() && IsInteractable() && eventData.button == PointerEventData.InputButton.Left;

        private void UpdateDrag(PointerEventData eventData)
        {
            // Unity measures along the handle or fill container and ignores the pointer when it
            // has neither; this stub uses its own rect.
            var rect = (RectTransform) transform;
            if (rect.rect.width > 0 && RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, eventData.position, eventData.pressEventCamera, out var local))
            {
                value = Mathf.Lerp(m_MinValue, m_MaxValue, Mathf.Clamp01((local.x - rect.rect.x) / rect.rect.width));
            }
        }

        protected virtual void Set(float input, bool sendCallback = true)
        {
            var newValue = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers)
            {
                newValue = Mathf.Round(newValue);
            }

            if (m_Value == newValue)
            {
                return;
            }

            m_Value = newValue;
            if (sendCallback)
            {
                onValueChanged.Invoke(newValue);
            }
        }
    }
}
