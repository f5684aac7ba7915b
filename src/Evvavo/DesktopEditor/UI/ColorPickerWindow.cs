/*
 * Binds one shared colour picker window to a single ColorPropertyField at a time. Show reads the
 * field's colour and seeds the picker with it. Live picker updates write back into the field, and
 * a final selection assigns FieldValue. Changes raised by the field flow back into the picker
 * through ValueChanged, which HideWindow unsubscribes.
 */
using System.Collections;
using UnityEngine;
using Empyrean.ColorPicker;

namespace Evvavo.DesktopEditor.UI
{
    public class ColorPickerWindow : BaseWindow
    {
        public ColorPicker ColorPicker;
        public static ColorPickerWindow Instance { get; private set; }
        
        private ColorPropertyField _field;

        private void Awake()
        {
            InitWindow();
            
            // Only the first window to run Awake claims Instance; later ones still work but are
            // not reachable through it.
            if (!Instance)
            {
                Instance = this;
            }
            ColorPicker.ColorUpdated += OnColorUpdated;
            ColorPicker.ColorSelected += OnColorSelected;
        }
        
        public void Show(ColorPropertyField field) 
        {
            // Re-showing the same field while the window is active only re-clamps it on screen,
            // which also avoids subscribing ValueChanged twice.
            if (_field == field && Instance.gameObject.activeSelf)
            {
                WindowUtils.ConstraintWindowBordersOnScreen(RectTransform);
                return;
            }

            // For an array member whose value is a list, the element at ArrayIndex is used, and
            // the field's value otherwise; a null falls back to DefaultValue.
            Color color = field.IsArrayMember && field.ValueIsArray(field.FieldValue) ? 
                (Color?) ((IList) field.FieldValue)[field.ArrayIndex] ?? (Color) field.DefaultValue :
                (Color?) field.FieldValue ?? (Color) field.DefaultValue;
           
            _field = field;
            _field.ValueChanged += OnColorChanged;
            ShowWindow();

            ColorPicker.defaultColor = color;
            ColorPicker.SelectColor(ColorPicker.defaultColor);

        }

        public override void HideWindow()
        {
            base.HideWindow();
            
            if (_field)
            {
                _field.ValueChanged -= OnColorChanged;
            }
        }

        private void OnColorUpdated(Color newColor)
        {
            bool isArrayMember = _field.IsArrayMember;
            // An array member whose value is not a list gets no live write.
            if (isArrayMember && _field.ValueIsArray(_field.FieldValue))
            {
                ((IList) _field.FieldValue)[_field.ArrayIndex] = newColor;
            }
            else if (!isArrayMember)
            {
                _field.ColorValue = newColor;
            }
        }
        
        private void OnColorSelected(Color newColor)
        {
            _field.FieldValue = newColor;
        }

        private void OnColorChanged(object newColor)
        {
            // The comparison skips re-selecting when the change already matches the picker, such
            // as one the picker itself just wrote.
            if (ColorPicker.SelectedColor != (Color)newColor)
            {
                ColorPicker.SelectColor((Color) newColor, false);
            }
        }
    }
}
