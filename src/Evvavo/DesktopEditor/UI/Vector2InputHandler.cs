/*
 * Groups an X and a Y VectorComponentInputField under one TransformPart. It re-raises their
 * StartEdit, Changed and EndEdit with that part attached, and passes value, interactivity and
 * content-type calls on to both fields. Awake tags each field's axis, and the subscriptions made
 * in OnEnable are dropped in OnDisable, so a disabled handler relays nothing. Unlike the
 * three-axis handler, it writes values even into a focused field and does not deactivate a field
 * when editing ends.
 */
using System;
using UnityEngine;

namespace Evvavo.DesktopEditor.UI
{
    public class Vector2InputHandler : MonoBehaviour
    {
        /// <summary>
        /// Passed with every relayed event so a single listener can tell which transform part sent
        /// it.
        /// </summary>
        public TransformPart TransformPart;
        
        [SerializeField] private VectorComponentInputField _xInputField;
        [SerializeField] private VectorComponentInputField _yInputField;

        public VectorComponentInputField XInputField => _xInputField;
        public VectorComponentInputField YInputField => _yInputField;

        private void Awake()
        {
            // Set in Awake, before any event can fire, so listeners reading Axis from the relayed
            // field see the right component.
            _xInputField.Axis = VectorAxis.X;
            _yInputField.Axis = VectorAxis.Y;
        }

        private void OnEnable()
        {
            _xInputField.Changed += OnAnyInputChanged;
            _yInputField.Changed += OnAnyInputChanged;

            _xInputField.StartEdit += OnAnyInputStartEdit;
            _yInputField.StartEdit += OnAnyInputStartEdit;
            
            _xInputField.EndEdit += OnAnyInputEndEdit;
            _yInputField.EndEdit += OnAnyInputEndEdit;
        }

        private void OnDisable()
        {
            _xInputField.Changed -= OnAnyInputChanged;
            _yInputField.Changed -= OnAnyInputChanged;

            _xInputField.StartEdit -= OnAnyInputStartEdit;
            _yInputField.StartEdit -= OnAnyInputStartEdit;
            
            _xInputField.EndEdit -= OnAnyInputEndEdit;
            _yInputField.EndEdit -= OnAnyInputEndEdit;
        }

        public event Action<TransformPart, VectorComponentInputField> Changed;
        public event Action<TransformPart, VectorComponentInputField> StartEdit;
        public event Action<TransformPart, VectorComponentInputField> EndEdit;

        private void OnAnyInputChanged(VectorComponentInputField inputField)
        {
            Changed?.Invoke(TransformPart, inputField);
        }

        private void OnAnyInputStartEdit(VectorComponentInputField inputField)
        {
            StartEdit?.Invoke(TransformPart, inputField);
        }

        private void OnAnyInputEndEdit(VectorComponentInputField inputField)
        {
            EndEdit?.Invoke(TransformPart, inputField);
        }

        /// <summary>
        /// Функция, регулирует интерактивность по xyz
        /// </summary>
        public void SetInteractable(bool isInteractable)
        {
            _xInputField.SetInteractable(isInteractable);
            _yInputField.SetInteractable(isInteractable);
        }

        /// <summary>
        /// Функция, регулирует интерактивность по xyz
        /// </summary>
        public void SetInteractableXYZ(bool xInteractable, bool yInteractable, bool zInteractable)
        {
            _xInputField.SetInteractable(xInteractable);
            _yInputField.SetInteractable(yInteractable);
        }

        public void SetValue(Vector3 value, bool overrideValue = false)
        {
            // Only the x and y of the given vector are written, and overrideValue is passed
            // through to each field.
            _xInputField.SetValue(value.x, overrideValue);
            _yInputField.SetValue(value.y, overrideValue);
        }

        public void ShowGroupValue(string x, string y)
        {
            // The string overload lets a multi-selection show text such as "-" instead of a
            // number.
            _xInputField.SetValue(x);
            _yInputField.SetValue(y);
        }

        public void ResetValue()
        {
            _xInputField.ResetValue();
            _yInputField.ResetValue();
        }

        public void UpdateValues()
        {
            _xInputField.LoadValue();
            _yInputField.LoadValue();
        }

        public Vector2 GetValue()
        {
            // Built from each field's current numeric Value, not from the displayed text.
            return new Vector2(_xInputField.Value, _yInputField.Value);
        }

        public void SetContentType(TMPro.TMP_InputField.ContentType contentType)
        {
            SetContentType(_xInputField, contentType);
            SetContentType(_yInputField, contentType);
        }

        public void SetContentType(VectorComponentInputField inputField, TMPro.TMP_InputField.ContentType contentType)
        {
            // Sets the content type on one field; the overload above applies the same type to
            // both.
            inputField.ContentType = contentType;
        }
    }
}
