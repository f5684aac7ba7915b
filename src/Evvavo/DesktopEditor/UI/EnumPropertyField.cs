/*
 * Shows an enum property, or one enum element of a collection property, as a dropdown whose
 * options are the enum's localised member names in Enum.GetValues order. LoadValue must run before
 * a non-null value is shown, because it builds the value array and value-to-position map that
 * translate between enum values and dropdown indices in both directions. When the selected objects
 * hold differing values, a leading "-" option shifts every index by one, and _valuesAreEqual
 * records that shift. A user's pick goes through OnValueChanged to FieldValue. SetFieldValue then
 * saves pre-change values and runs a modify command, while outside updates arrive through
 * ModifyPropertyCallback, which redraws the dropdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Evvavo.DesktopEditor.Commands;

namespace Evvavo.DesktopEditor.UI
{
    public sealed class EnumPropertyField : InspectorPropertyField
    {
        public TMP_Dropdown Dropdown;
        /// <summary>
        /// Maps each enum value to its position in Enum.GetValues order, which is also the option
        /// order after any "-" entry.
        /// </summary>
        private Dictionary<object, int> _enumOrders;
        private Array _enumValues;
        private Type _enumType;
        /// <summary>
        /// Recomputed on every options rebuild. When true there is no "-" entry, so the dropdown
        /// index equals the enum position.
        /// </summary>
        private bool _valuesAreEqual;

        protected override void SetFieldValue(object value)
        {
            // Null comes from choosing the "-" entry and must not run a command.
            if (value == null)
            {
                return;
            }
            
            foreach (var info in Infos)
            {
                info.PreModifyValue = PropertyValue ?? info.GetValue();
            }
            PropertyValue = value;
            ICommand modifyPropertyCommand = GetCommand(value);
            modifyPropertyCommand.Execute();
        }

        private void UpdateDropdownOptions()
        {
            Dropdown.options.Clear();

            // Rebuilding on every call lets the "-" entry appear or disappear as the selection's
            // values diverge or converge.
            _valuesAreEqual = ValuesAreEqual();

            // With a mixed selection, a "-" option is put first, which shifts every enum option by
            // one.
            if (!_valuesAreEqual)
            {
                Dropdown.options.Add(new TMP_Dropdown.OptionData("-"));
            }
            
            Type type = Infos.First().Property.PropertyType;
            type = PropertiesConverter.IsCollection(type) ? PropertiesConverter.GetCollectionItemType(type) : type;

            // Options follow Enum.GetValues order, so the indices used in OnValueChanged point at
            // the matching value.
            foreach (object enumValue in Enum.GetValues(type))
            {
                MemberInfo member = type.GetField(Enum.GetName(type, enumValue));
                ItemAttribute itemAttribute = member.GetCustomAttribute<ItemAttribute>();
                // Without an ItemAttribute, the member name is used as the English display name.
                I18n i18n = itemAttribute != null ? itemAttribute.LocalizedNames : new I18n() { en = member.Name };
                string enumDisplayName = i18n.GetCurrentLocale();
                Dropdown.options.Add(new TMP_Dropdown.OptionData(enumDisplayName));
            }
        }

        protected override void InitCustomPropertyField()
        {
            Dropdown.onValueChanged.AddListener(OnValueChanged);
        }

        public override void LoadValue()
        {
            // For a collection property the element type is used, so array elements share the same
            // mapping as a single enum property.
            Type type = Infos.First().Property.PropertyType;
            type = PropertiesConverter.IsCollection(type) ? PropertiesConverter.GetCollectionItemType(type) : type;

            _enumType = type;
            _enumValues = Enum.GetValues(type);
            _enumOrders = new Dictionary<object, int>();

            for (int i = 0; i < _enumValues.Length; i++)
            {
                _enumOrders.Add(_enumValues.GetValue(i), i);
            }

            UpdateDropdownOptions();

            // Differing values across the selection show "-" and load no value.
            if (!_valuesAreEqual)
            {
                InitializeValue(null);
                return;
            }

            Type propType = Infos.First().Property.PropertyType;

            // Without stored data there is no value to parse, so a value-type property falls back
            // to its default instance.
            if (Infos.First().Property.Data != null)
            {
                object value = Infos.First().GetValue();
                // Values stored as strings are parsed into enum values so they can be looked up in
                // _enumOrders. Enum.Parse throws if a name is unknown.
                if (!(value is string) && TypeEx.ImplementInterface(value.GetType(), typeof(IEnumerable)))
                {
                    IList list = (IList) value;
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Elements are converted in place, so the object's stored list itself now
                        // holds enum values instead of strings.
                        list[i] = TryConvertStringToEnum(list[i], _enumType);
                    }
                }
                else
                {
                    var stringValue = value as string;
                    if (stringValue != null)
                    {
                        value = TryConvertStringToEnum(stringValue, _enumType);
                    }
                }

                InitializeValue(value);
            }
            else if (Infos.First().Property.PropertyType.IsValueType)
            {
                InitializeValue(Activator.CreateInstance(propType));
            }
        }

        private static object TryConvertStringToEnum(object value, Type enumType)
        {
            return value is string stringValue ? Enum.Parse(enumType, stringValue) : value;
        }

        protected override void InitializeValue(object value)
        {
            if (value != null)
            {
                PropertyValue = value;
            }

            // A null value reaches ModifyPropertyCallback, which selects index 0 and captions it
            // "-".
            ModifyPropertyCallback(value);
        }

        private void OnValueChanged(int newValue)
        {
            object val;

            if (_valuesAreEqual)
            {
                // Example: with options A, B, C and equal values, index 1 gives B. With a mixed
                // selection the options are "-", A, B, C, so index 2 gives _enumValues[1], which
                // is also B.
                val = _enumValues.GetValue(newValue);
            }
            else
            {
                // Index 0 is the "-" entry, and choosing it gives null, which SetFieldValue
                // ignores.
                val = newValue == 0 ? null : _enumValues.GetValue(newValue - 1);
            }

            // Programmatic changes to Dropdown.value in ModifyPropertyCallback can land here, and
            // this check keeps an unchanged value from being set again.
            if (!Equals(FieldValue, val))
            {
                FieldValue = val;
            }
        }

        /// <summary>
        /// The default of -1 lets InitializeValue call this with only a value.
        /// </summary>
        public override void ModifyPropertyCallback(object value, int index = -1)
        {
            if (!this)
            {
                return;
            }

            if (ValueIsArray(value) && value != null)
            {
                value = ((IList) value)[ArrayIndex];
            }

            PropertyValue = value;
            UpdateDropdownOptions();

            if (value == null)
            {
                Dropdown.value = 0;
                Dropdown.captionText.text = "-";
            }
            else
            {
                // The selection is offset by one when the leading "-" option is present.
                Dropdown.value = _valuesAreEqual ? _enumOrders[PropertyValue] : _enumOrders[PropertyValue] + 1;
                // The caption is written directly because the options were just rebuilt, and the
                // dropdown may not refresh it when the selected index has not changed.
                Dropdown.captionText.text = Dropdown.options[Dropdown.value].text;
            }
        }
    }
}
