using System;
using System.Globalization;
using TMPro;
using UnityEngine;

namespace Evvavo.DesktopEditor.UI
{
    /// <summary>
    /// The input of one axis of a vector: keeps the last number typed or shown, and tells when an
    /// edit starts, when the typed number changes and when the edit ends.
    /// </summary>
    public class VectorComponentInputField : MonoBehaviour
    {
        public TMP_InputField InputField;

        public VectorAxis Axis { get; set; }

        public float Value { get; private set; }

        public event Action<VectorComponentInputField> Changed;
        public event Action<VectorComponentInputField> StartEdit;
        public event Action<VectorComponentInputField> EndEdit;

        public TMP_InputField.ContentType ContentType
        {
            set => InputField.contentType = value;
        }

        private void Awake()
        {
            InputField.onSelect.AddListener(_ => StartEdit?.Invoke(this));
            InputField.onValueChanged.AddListener(OnValueChanged);
            InputField.onEndEdit.AddListener(_ =>
            {
                LoadValue();
                EndEdit?.Invoke(this);
            });
        }

        private void OnValueChanged(string text)
        {
            // Text that is no number yet ("", "-", "1.") waits for the next keystroke.
            if (TryParse(text, out float value))
            {
                Value = value;
                Changed?.Invoke(this);
            }
        }

        public void SetValue(float value, bool overrideValue = false)
        {
            Value = value;
            InputField.SetTextWithoutNotify(value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Shows the text; a marker such as "-" keeps the stored value.
        /// </summary>
        public void SetValue(string text)
        {
            InputField.SetTextWithoutNotify(text);
            LoadValue();
        }

        public void ResetValue()
        {
            Value = 0;
            InputField.SetTextWithoutNotify(string.Empty);
        }

        public void LoadValue()
        {
            if (TryParse(InputField.text, out float value))
            {
                Value = value;
            }
        }

        public void SetInteractable(bool isInteractable)
        {
            InputField.interactable = isInteractable;
        }

        private static bool TryParse(string text, out float value)
        {
            return float.TryParse(text?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
