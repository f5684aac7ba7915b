// Stand-in of TextMeshPro's TMPro.TMP_InputField: text with change events; selecting or clicking it focuses it, deselecting ends the edit; while focused it takes the typed characters of Input.inputString.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable, IPointerClickHandler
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
                // onFocusSelectAll is not read here: the caret goes to the end, while TextMeshPro
                // selects all the text when it is set.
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

        /// <summary>Typed characters go in at the end through onValidateInput ('\0' drops one); Backspace deletes the last, Return ends the edit.</summary>
        protected virtual void Update()
        {
            foreach (char c in isFocused ? Input.inputString : "")
            {
                if (c == '\n' || c == '\r')
                {
                    DeactivateInputField();
                    return;
                }

                // This stub always adds at the end and passes the length as the index, whatever
                // stringPosition holds; TextMeshPro inserts at the caret.
                char added = c == '\b' || onValidateInput == null ? c : onValidateInput(m_Text, m_Text.Length, c);
                if (added == '\b')
                {
                    text = m_Text.Length > 0 ? m_Text.Substring(0, m_Text.Length - 1) : m_Text;
                }
                else if (added != '\0' && Accepts(added))
                {
                    text = m_Text + added;
                }
            }
        }

        /// <summary>
        /// A minus is taken anywhere and separators any number of times; TextMeshPro's number types
        /// allow a minus only first and one decimal separator.
        /// </summary>
        private bool Accepts(char c) => contentType == ContentType.Standard || char.IsDigit(c) || c == '-' || (contentType == ContentType.DecimalNumber && (c == '.' || c == ','));

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            onSelect.Invoke(m_Text);
            ActivateInputField();
        }

        /// <summary>A left click starts the edit again, also on the field that is still selected.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                ActivateInputField();
            }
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
