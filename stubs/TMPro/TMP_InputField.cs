// Stand-in of TextMeshPro's TMPro.TMP_InputField: text with change events; selecting it focuses it, deselecting ends the edit.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        public enum ContentType
        {
            Standard,
            IntegerNumber,
            DecimalNumber
        }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        public class OnChangeEvent : UnityEvent<string>
        {
        }

        public class SubmitEvent : UnityEvent<string>
        {
        }

        public class SelectionEvent : UnityEvent<string>
        {
        }

        [SerializeField] protected string m_Text = "";
        private int m_StringPosition;

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();

        public SelectionEvent onSelect { get; set; } = new SelectionEvent();

        public OnValidateInput onValidateInput { get; set; }

        public ContentType contentType { get; set; }

        public TMP_Text textComponent { get; set; }

        public bool onFocusSelectAll { get; set; } = true;

        public bool richText { get; set; } = true;

        public bool isFocused { get; private set; }

        public string text
        {
            get => m_Text;
            set => SetText(value, true);
        }

        public int stringPosition
        {
            get => m_StringPosition;
            set => m_StringPosition = Mathf.Clamp(value, 0, m_Text.Length);
        }

        public void SetTextWithoutNotify(string input)
        {
            SetText(input, false);
        }

        public void ActivateInputField()
        {
            if (IsActive() && IsInteractable())
            {
                isFocused = true;
                stringPosition = m_Text.Length;
            }
        }

        /// <summary>Ends the edit: a focused field loses focus and raises onEndEdit with its text.</summary>
        public void DeactivateInputField(bool clearSelection = false)
        {
            if (!isFocused)
            {
                return;
            }

            isFocused = false;
            onEndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            onSelect.Invoke(m_Text);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        protected virtual void SetText(string value, bool sendCallback)
        {
            value = value ?? "";
            if (m_Text == value)
            {
                return;
            }

            m_Text = value;
            stringPosition = m_StringPosition;
            if (textComponent)
            {
                textComponent.text = value;
            }

            if (sendCallback)
            {
                onValueChanged.Invoke(value);
            }
        }
    }
}
