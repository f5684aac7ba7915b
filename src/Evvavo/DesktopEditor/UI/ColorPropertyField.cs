/*
 * Inspector field for Color properties, with a swatch and alpha slider, and a button that opens
 * ColorPickerWindow with this field. Values may arrive as Color, as JObject (converted with
 * ColorConverter), or as lists of either. The picker's live changes go through the ColorValue
 * setter, which writes to every controller without a command. SetFieldValue runs the modify
 * command.
 */
using System;
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.DesktopEditor.Commands;
using WanzyeeStudio.Json;

namespace Evvavo.DesktopEditor.UI
{
    public sealed class ColorPropertyField : InspectorPropertyField
    {
        public Button Button;
        public Image RgbImage;
        public Slider AlphaSlider;

        public event Action<object> ValueChanged = delegate { };
        
        public readonly object DefaultValue = Color.white;
        private object _colorValue;

        protected override void SetFieldValue(object value)
        {
            object val = value;
            if (value is JObject jObject)
            {
                // JSON-shaped values are turned into a Color only for the comparison below;
                // PropertyValue still stores the raw value.
                val = JsonConvert.DeserializeObject<Color>(jObject.ToString(), new ColorConverter());
            }
            
            // Returns early when the value equals the current PropertyValue but differs from the
            // last value set through ColorValue.
            if (Equals(PropertyValue, val) && !Equals(_colorValue, val))
            {
                return;
            }
            
            PropertyValue = value;
            ICommand modifyPropertyCommand = GetCommand(value);
            modifyPropertyCommand.Execute();
        }

        public object ColorValue
        {
            set
            {
                if (Equals(_colorValue, value))
                {
                    return;
                }

                // Stores the new value and saves each info's previous value before writing. Each
                // controller is updated directly, without a command, and the swatch is refreshed
                // without raising ValueChanged.
                _colorValue = value;
                SaveOldValues();

                foreach (InspectorPropertyInfo info in Infos)
                {
                    info.Controller.SetInspectorPropertyValue(info.Property.Name, value, false, IsArrayMember, ArrayIndex);
                }

                ModifyPropertyCallback(value, false);
            }
        }

        private void SaveOldValues()
        {
            foreach (var info in Infos)
            {
                 info.PreModifyValue = PropertyValue ?? info.GetValue();
            }
        }

        protected override void InitCustomPropertyField()
        {
            Button.onClick.AddListener(OnClick);
        }
        
        private void OnClick()
        {
            ColorPickerWindow.Instance.Show(this);
        }

        protected override void InitializeValue(object value)
        {
            // A missing value is shown as white, but PropertyValue is left null.
            if (value == null)
            {
                value = Color.white;
                PropertyValue = null;
            }
            else
            {
                PropertyValue = ParseValue(value);
            }

            ModifyPropertyCallback(value: value, sendEvent: false);
        }

        /// <summary>
        /// Converts JObject values to Color. Lists are converted element by element in place,
        /// recursing into nested items, and the same list is returned.
        /// </summary>
        private object ParseValue(object value)
        {
            if (value is JObject jObject)
            {
                return JsonConvert.DeserializeObject<Color>(jObject.ToString(), new ColorConverter());
            }
            
            if (ValueIsArray(value) && value != null)
            {
                IList ilist = (IList)value;

                for (int i = 0; i < ilist.Count; i++)
                {
                    ilist[i] = ParseValue(ilist[i]);
                }
            }
            
            return value;
        }
        
        public override void ModifyPropertyCallback(object value, int index)
        {
            ModifyPropertyCallback(value, true);
        }

        private void ModifyPropertyCallback(object value, bool sendEvent)
        {
            if (!this)
            {
                return;
            }

            if (ValueIsArray(value) && value != null)
            {
                value = ((IList) value)[ArrayIndex];
            }

            // A null element is shown as white.
            value = value == null ? Color.white : ParseValue(value);

            if (RgbImage && AlphaSlider)
            {
                var color = (Color) value;
                // The swatch always shows the colour fully opaque, and alpha goes to the slider.
                // For example, (1, 0, 0, 0.5) gives a solid red swatch and a slider value of 0.5.
                RgbImage.color = new Color(color.r, color.g, color.b, 1f);

                AlphaSlider.value = color.a;
            }

            if (sendEvent)
            {
                ValueChanged(value);
            }
        }
    }
}
