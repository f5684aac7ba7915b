/*
 * Groups X, Y and Z VectorComponentInputFields under one TransformPart for the inspector. It
 * re-raises their StartEdit, Changed and EndEdit with that part, so a listener such as
 * InspectorTransformHandler can tell position, rotation and scale apart. Values pushed in through
 * SetValue skip whichever field has keyboard focus, so a redraw during typing or a gizmo drag
 * leaves the text being edited alone. Subscriptions last from OnEnable to OnDisable, and Awake
 * tags each field's axis before any of them can fire.
 */
using System;
using UnityEngine;

namespace Evvavo.DesktopEditor.UI
{
    public class Vector3InputHandler : MonoBehaviour
    {
        /// <summary>
        /// Set by InspectorTransformHandler in its Awake and attached to every relayed event.
        /// </summary>
        public TransformPart TransformPart;
        
        [SerializeField] private VectorComponentInputField _xInputField;
        [SerializeField] private VectorComponentInputField _yInputField;
        [SerializeField] private VectorComponentInputField _zInputField;

        public VectorComponentInputField XInputField => _xInputField;
        public VectorComponentInputField YInputField => _yInputField;
        public VectorComponentInputField ZInputField => _zInputField;

        private void Awake()
        {
            // The axis tells a listener which component of the vector the relayed field edits.
            _xInputField.Axis = VectorAxis.X;
            _yInputField.Axis = VectorAxis.Y;
            _zInputField.Axis = VectorAxis.Z;
        }

        private void OnEnable()
        {
            _xInputField.Changed += OnAnyInputChanged;
            _yInputField.Changed += OnAnyInputChanged;
            _zInputField.Changed += OnAnyInputChanged;

            _xInputField.StartEdit += OnAnyInputStartEdit;
            _yInputField.StartEdit += OnAnyInputStartEdit;
            _zInputField.StartEdit += OnAnyInputStartEdit;

            _xInputField.EndEdit += OnAnyInputEndEdit;
            _yInputField.EndEdit += OnAnyInputEndEdit;
            _zInputField.EndEdit += OnAnyInputEndEdit;
        }

        private void OnDisable()
        {
            _xInputField.Changed -= OnAnyInputChanged;
            _yInputField.Changed -= OnAnyInputChanged;
            _zInputField.Changed -= OnAnyInputChanged;

            _xInputField.StartEdit -= OnAnyInputStartEdit;
            _yInputField.StartEdit -= OnAnyInputStartEdit;
            _zInputField.StartEdit -= OnAnyInputStartEdit;

            _xInputField.EndEdit -= OnAnyInputEndEdit;
            _yInputField.EndEdit -= OnAnyInputEndEdit;
            _zInputField.EndEdit -= OnAnyInputEndEdit;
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
            // The field is taken out of editing before EndEdit goes out, so the focus check in
            // SetValue does not block the redraw that follows the final apply.
            inputField.InputField.DeactivateInputField();
            EndEdit?.Invoke(TransformPart, inputField);
        }

        /// <summary>
        /// Функция, регулирует интерактивность по xyz
        /// </summary>
        public void SetInteractable(bool isInteractable)
        {
            _xInputField.SetInteractable(isInteractable);
            _yInputField.SetInteractable(isInteractable);
            _zInputField.SetInteractable(isInteractable);
        }

        /// <summary>
        /// Функция, регулирует интерактивность по xyz
        /// </summary>
        public void SetInteractableXYZ(bool xInteractable, bool yInteractable, bool zInteractable)
        {
            // Lets a caller lock single axes. The spawn-point case opens only Y rotation.
            _xInputField.SetInteractable(xInteractable);
            _yInputField.SetInteractable(yInteractable);
            _zInputField.SetInteractable(zInteractable);
        }

        public void SetValue(Vector3 value, bool overrideValue = false)
        {
            SetValue(_xInputField, value.x, overrideValue);
            SetValue(_yInputField, value.y, overrideValue);
            SetValue(_zInputField, value.z, overrideValue);
        }
        
        /// <summary>
        /// A focused field keeps its text while the other two still update.
        /// </summary>
        private void SetValue(VectorComponentInputField field, float value, bool overrideValue = false)
        {
            if (field.InputField.isFocused)
            {
                return;
            }
            
            field.SetValue(value, overrideValue);
        }
        
        public void ShowGroupValue(string x, string y, string z)
        {
            // Bypasses the focus check, so group text such as "-" is written even into a focused
            // field.
            _xInputField.SetValue(x);
            _yInputField.SetValue(y);
            _zInputField.SetValue(z);
        }

        public void ResetValue()
        {
            // Clears all three fields, as is done when nothing is selected.
            _xInputField.ResetValue();
            _yInputField.ResetValue();
            _zInputField.ResetValue();
        }

        public void UpdateValues()
        {
            _xInputField.LoadValue();
            _yInputField.LoadValue();
            _zInputField.LoadValue();
        }

        public Vector3 GetValue()
        {
            // Built from each field's numeric Value, not from its displayed text.
            return new Vector3(_xInputField.Value, _yInputField.Value, _zInputField.Value);
        }

        public void SetContentType(TMPro.TMP_InputField.ContentType contentType)
        {
            SetContentType(_xInputField, contentType);
            SetContentType(_yInputField, contentType);
            SetContentType(_zInputField, contentType);
        }

        public void SetContentType(VectorComponentInputField inputField, TMPro.TMP_InputField.ContentType contentType)
        {
            // Sets the content type on one field; the overload above applies the same type to all
            // three.
            inputField.ContentType = contentType;
        }
    }
}
