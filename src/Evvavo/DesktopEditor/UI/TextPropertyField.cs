/*
 * Inspector row that edits a property as free text, or as integer or decimal text when the
 * property is numeric. Each parsed keystroke is applied at once without an undo step. The first
 * keystroke of an edit also records an undoable command, and later keystrokes let Update record
 * another after 0.66 s without typing. OnEndEdit removes every recorded command except the first
 * from CommandsManager and gives the first the final value, so the whole edit undoes as one step.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using Evvavo.Commands;
using Evvavo.DesktopEditor.Commands;

namespace Evvavo.DesktopEditor.UI
{
    public sealed class TextPropertyField : InspectorPropertyField
    {
        /// <summary>
        /// Fixed culture, so fixed-point text always uses '.' as the decimal separator.
        /// </summary>
        private static readonly CultureInfo CultureInfo = new CultureInfo("en-US");

        public TMP_InputField InputField;

        private TMP_InputField.ContentType _contentType;
        /// <summary>
        /// Commands recorded during the current edit; the one at index 0 is the one kept when
        /// editing ends.
        /// </summary>
        private readonly List<Command> _modifyCommands = new List<Command>();
        /// <summary>
        /// Time.time of the latest keystroke after the first one of an edit.
        /// </summary>
        private float _lastEditTime;
        private bool _isValueChanged;
        private object _value;
        /// <summary>
        /// Text of the last value that parsed, written back into the input when editing ends, so
        /// text typed after it that never parsed is dropped.
        /// </summary>
        private string _validStringValue;
        /// <summary>
        /// Text held when the input gained focus; restored if the edit ends with no recorded
        /// command.
        /// </summary>
        private string _memento;

        private void OnEnable()
        {
            // Focusing the input selects all existing text, so typing replaces it.
            InputField.onFocusSelectAll = true;
        }

        private void Update()
        {
            if (_isValueChanged == false)
            {
                return;
            }

            // Uses Time.time, so the 0.66 s pause is measured in scaled game time.
            if (Time.time - _lastEditTime < 0.66f)
            {
                return;
            }

            var command = GetCommand(_value);
            command.Execute();
            _modifyCommands.Add((Command) command);
            _isValueChanged = false;
            // Re-snapshots the baselines after recording the command.
            UpdateInfosStartValues();
        }

        private void OnValueChanged(string value)
        {
            // Text that does not parse as the property type changes nothing.
            if (!ParseUtils.TryParse(value, Infos.First().Property.PropertyType, out var castValue))
            {
                return;
            }

            _value = castValue;

            if (_modifyCommands.Count == 0)
            {
                var command = GetCommand(_value);
                command.Execute();
                _modifyCommands.Add((Command) command);
            }
            else
            {
                _isValueChanged = true;
                _lastEditTime = Time.time;
            }

            _validStringValue = value;

            // Applies the value at once without an undo step, so the edited objects follow each
            // keystroke.
            GetCommand(castValue, addCommand: false).Execute();
        }

        private void OnEndEdit(string value)
        {
            // No recorded command means nothing parsed during this edit, so the text from when the
            // input gained focus is restored.
            var modifyCommand = _modifyCommands.FirstOrDefault();
            if (modifyCommand == null)
            {
                InputField.SetTextWithoutNotify(_memento);
                return;
            }

            // Starts at 1, so only the first command stays in CommandsManager and receives the
            // final value through SetNewValue.
            for (int i = 1; i < _modifyCommands.Count; i++)
            {
                CommandsManager.RemoveCommand(_modifyCommands[i]);
            }

            ((IChangeValueCommand) modifyCommand)?.SetNewValue(_value);

            InputField.SetTextWithoutNotify(_validStringValue);
            _modifyCommands.Clear();
            _isValueChanged = false;
        }

        /// <summary>
        /// Snapshots the baselines and the shown text when the input gains focus.
        /// </summary>
        private void OnSelectListener(string value)
        {
            UpdateInfosStartValues();
            _memento = value;
        }

        protected override void SetFieldValue(object value)
        {
        }

        protected override void InitCustomPropertyField()
        {
            InputField.onEndEdit.AddListener(OnEndEdit);
            InputField.onValueChanged.AddListener(OnValueChanged);
            InputField.onSelect.AddListener(OnSelectListener);
            InputField.onValidateInput += OnValidateInput;

            // byte and int restrict input to integers; float, double and decimal restrict it to
            // decimals; anything else allows free text. The choice is only passed to
            // OnValidateInput.
            switch (Infos.First().Property.PropertyType)
            {
                case System.Type t when t == typeof(byte) || t == typeof(int):
                    _contentType = TMP_InputField.ContentType.IntegerNumber;
                    break;
                case System.Type t when t == typeof(float) || t == typeof(double) || t == typeof(decimal):
                    _contentType = TMP_InputField.ContentType.DecimalNumber;
                    break;
                default:
                    _contentType = TMP_InputField.ContentType.Standard;
                    break;
            }
        }

        public override void ModifyPropertyCallback(object value, int index = -1)
        {
            if (!this)
            {
                return;
            }

            // Incoming values are ignored while a keystroke is still waiting for Update to record
            // it, so typing is not overwritten.
            if (_isValueChanged)
            {
                return;
            }

            // For a collection element, a whole collection value is narrowed to the entry at
            // ArrayIndex; the index argument is not used.
            if (ValueIsArray(value) && value != null)
            {
                // like ((int32[]) value)[arrayIndex];
                value = ((System.Collections.IList) value)[ArrayIndex];
            }

            PropertyValue = value;

            if (PropertyValue == null)
            {
                // Null, as LoadValue passes for differing values, shows "-".
                InputField.SetTextWithoutNotify("-");
                return;
            }
            
            var stringValue = PropertyValue.ToString();
            var valueType = Infos.First().Property.PropertyType;
            bool isFloatOrDouble = valueType == typeof(double) || valueType == typeof(float);
            
            if (isFloatOrDouble
            || valueType == typeof(decimal)
            || valueType == typeof(int))
            {
                // Same fixed-point rewrite as the range row: a float 1E-05 becomes "0.00001000"
                // through F8.
                if (stringValue.Contains("E+") || stringValue.Contains("E-"))
                {
                    double valueExp = System.Convert.ToDouble(PropertyValue);

                    string formatType = isFloatOrDouble ? valueExp < 0.001 ? "F8" : "F" : "D";
                    stringValue = System.Convert.ToDouble(PropertyValue).ToString(formatType, CultureInfo);
                }
                else if (isFloatOrDouble)
                {
                    stringValue = stringValue.Replace(",", ".");
                }
            }
            
            InputField.SetTextWithoutNotify(stringValue);
        }


        /// <summary>
        /// Called for each typed character; PropertyFieldUtils returns the character to insert,
        /// based on _contentType.
        /// </summary>
        private char OnValidateInput(string text, int charIndex, char addedChar)
        {
            return PropertyFieldUtils.ValidateInput(text, charIndex, addedChar, _contentType, InputField);
        }
    }
}
