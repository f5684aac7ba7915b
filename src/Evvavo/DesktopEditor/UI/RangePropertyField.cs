/*
 * Inspector row for a numeric property bounded by a minimum and maximum, edited through a text
 * input and a slider kept in step. The first parsed keystroke of an edit executes one undoable
 * command at once, and Update then applies later text as temporary commands. Slider movement
 * writes the input's text, so it follows the same path. On end of edit the temporary commands are
 * removed from CommandsManager and the final value is applied and handed to the first command
 * through SetNewValue. _isRealValue decides whether values are clamped and shown as float or int.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Evvavo.Commands;
using Evvavo.DesktopEditor.Commands;

namespace Evvavo.DesktopEditor.UI
{
    public class RangePropertyField : InspectorPropertyField
    {
        /// <summary>
        /// Fixed culture, so fixed-point text always uses '.' as the decimal separator whatever the
        /// user's locale.
        /// </summary>
        private static readonly CultureInfo _cultureInfo = new CultureInfo("en-US");

        public TMP_InputField InputField;
        public CustomSlider Slider;

        /// <summary>
        /// Last text shown for a value; written back into the input when a value is rejected.
        /// </summary>
        private string _memento;
        private float _minValue;
        private float _maxValue;
        /// <summary>
        /// Countdown in seconds, set to 0.66 on each accepted keystroke and reduced in Update.
        /// </summary>
        private float _timeSinceLastChange;
        /// <summary>
        /// Holds the Time.unscaledTime at which the last temporary command was recorded; Update
        /// compares the current time against it.
        /// </summary>
        private float _timeSinceLastTempCommandSave;
        private bool _valueChanged;
        private bool _isRealValue;
        /// <summary>
        /// First command of the current edit; created on the first accepted keystroke, then
        /// finalized and cleared in OnInputFieldEndEdit.
        /// </summary>
        private Command _propertyEditCommand;
        private readonly List<Command> _tempCommands = new List<Command>();

        public void InitRange(float minValue, float maxValue)
        {
            // The bounds may be passed in either order: InitRange(10, 0) gives min 0 and max 10.
            _minValue = Mathf.Min(minValue, maxValue);
            _maxValue = Mathf.Max(minValue, maxValue);

            Slider.minValue = _minValue;
            Slider.maxValue = _maxValue;
        }

        private void Update()
        {
            if (!_valueChanged)
            {
                return;
            }

            // Counts down by real frame time, ignoring timeScale, and never goes below 0.
            _timeSinceLastChange = Mathf.Max(_timeSinceLastChange - Time.unscaledDeltaTime, 0f);

            // When the countdown is at zero or the input is empty, nothing is applied and
            // _valueChanged stays set.
            if (_timeSinceLastChange <= Mathf.Epsilon || string.IsNullOrEmpty(InputField.text))
            {
                return;
            }

            // Cleared before parsing, so text that fails to parse is not retried until the next
            // change.
            _valueChanged = false;

            if (!ParseUtils.TryParse(InputField.text, Infos.First().Property.PropertyType, out var resultValue))
            {
                return;
            }

            // A new undoable step is recorded only when more than 0.66 s of unscaled time has
            // passed since the last temporary command; otherwise the value is applied without one.
            bool addCommand = (Time.unscaledTime - _timeSinceLastTempCommandSave > 0.66F);

            SetFieldValue(resultValue, addCommand, true);
            // Re-snapshots PreModifyValue, so the next comparison in SetFieldValue starts from the
            // value just applied.
            UpdateInfosStartValues();
        }

        /// <summary>
        /// Writes through FieldValue apply the value without recording an undo step.
        /// </summary>
        protected override void SetFieldValue(object value)
        {
            SetFieldValue(value, false, false);
        }

        private void SetFieldValue(object value, bool addCommand, bool isTempOperation)
        {
            // A null value, or an unchanged value with no undo step requested, only restores the
            // last shown text.
            if (value == null || (PropertyValue != null && PropertyValue.Equals(value) && !addCommand))
            {
                InputField.SetTextWithoutNotify(_memento);
                return;
            }

            bool exactlySameValues = true;

            foreach (InspectorPropertyInfo options in Infos)
            {
                // PreviousValue is the shown value, or, when nothing is shown, the object's value
                // read with index -1.
                options.PreviousValue = PropertyValue ?? options.GetValue(-1);
                // exactlySameValues stays true only when every object's baseline prints the same
                // as the new value, and then no undo step is added.
                if (!string.Equals(options.PreModifyValue?.ToString(), value.ToString(), StringComparison.Ordinal))
                {
                    exactlySameValues = false;
                }
            }

            // Clamps into the slider range, keeping an int property an int; a value of any numeric
            // type is converted to float or int.
            PropertyValue = _isRealValue
                ? Mathf.Clamp(Convert.ToSingle(value), _minValue, _maxValue)
                : Mathf.Clamp(Convert.ToInt32(value), (int) _minValue, (int) _maxValue);

            addCommand = addCommand && !exactlySameValues;
            // The command carries the clamped value, so 150 typed into an int range of 0 to 100 is
            // sent as 100.
            ICommand command = GetCommand(PropertyValue, addCommand);
            command.Execute();

            // Only recorded temporary commands are kept, so OnInputFieldEndEdit can remove exactly
            // those.
            if (addCommand & isTempOperation)
            {
                _timeSinceLastTempCommandSave = Time.unscaledTime;
                _tempCommands.Add((Command) command);
            }
        }

        /// <summary>
        /// The slider bounds are copied again from the last InitRange call; both are 0 if InitRange
        /// has not run.
        /// </summary>
        protected override void InitCustomPropertyField()
        {
            InputField.onValueChanged.AddListener(OnInputFieldValueChanged);
            InputField.onEndEdit.AddListener(OnInputFieldEndEdit);
            Slider.onValueChanged.AddListener(OnSliderValueChanged);
            Slider.minValue = _minValue;
            Slider.maxValue = _maxValue;
            Slider.DragEnded.AddListener(OnSliderDragEnded);

            // byte and int select integer mode; float, double and decimal select real mode; any
            // other type leaves _isRealValue unchanged.
            switch (Infos.First().Property.PropertyType)
            {
                case Type t when t == typeof(byte) || t == typeof(int):
                    _isRealValue = false;
                    break;
                case Type t when t == typeof(float) || t == typeof(double) || t == typeof(decimal):
                    _isRealValue = true;
                    break;
            }

            Slider.wholeNumbers = !_isRealValue;
        }

        /// <summary>
        /// Only updates the display and issues no command; null, which LoadValue passes for
        /// differing values, shows "-" and the slider's mixed state.
        /// </summary>
        public override void ModifyPropertyCallback(object value, int index = -1)
        {
            if (!this)
            {
                return;
            }

            // For a collection element, a whole collection value is narrowed to the entry at this
            // row's ArrayIndex; the index argument is not used.
            if (ValueIsArray(value) && value != null)
            {
                // like ((int32[]) value)[arrayIndex];
                value = ((System.Collections.IList) value)[ArrayIndex];
            }

            PropertyValue = value;

            if (PropertyValue == null)
            {
                InputField.SetTextWithoutNotify("-");
                _memento = "-";
                Slider.ShowMixedValue();
                return;
            }

            var stringValue = PropertyValue.ToString();
            var valueType = Infos.First().Property.PropertyType;
            
            bool isFloatOrDouble = valueType == typeof(double) || valueType == typeof(float);
            if (isFloatOrDouble
                || valueType == typeof(decimal)
                || valueType == typeof(int))
            {
                // Scientific notation is rewritten as fixed-point: a float 1E-05 is below 0.001,
                // so it uses F8 and gives "0.00001000", while a float 2E+07 uses F and gives
                // "20000000.00".
                if (stringValue.Contains("E+") || stringValue.Contains("E-"))
                {
                    double valueExp = Convert.ToDouble(PropertyValue);

                    string formatType = isFloatOrDouble ? valueExp < 0.001 ? "F8" : "F" : "D";
                    stringValue = Convert.ToDouble(PropertyValue).ToString(formatType, _cultureInfo);
                }
                else if (isFloatOrDouble)
                {
                    // Otherwise a comma from a locale that uses it as the decimal separator
                    // becomes '.', so "0,5" is shown as "0.5".
                    stringValue = stringValue.Replace(",", ".");
                }
            }
            
            _memento = stringValue;
            
            InputField.SetTextWithoutNotify(stringValue);

            switch (valueType)
            {
                
                case Type t when t == typeof(byte) || t == typeof(int):
                    _isRealValue = false;
                    break;
                case Type t when t == typeof(float) || t == typeof(double) || t == typeof(decimal):
                    _isRealValue = true;
                    break;
            }

            // The slider is moved only when the value parses as the property type, and its mixed
            // display is cleared first.
            if (ParseUtils.TryParse(PropertyValue?.ToString(), Infos.First().Property.PropertyType, out object property))
            {
                Slider.HideMixedValue();
                if (_isRealValue)
                {
                    Slider.SetValueWithoutNotify(Convert.ToSingle(property));
                }
                else
                {
                    Slider.SetValueWithoutNotify(Convert.ToInt32(property));
                }
            }
        }

        #region Listeners

        private void OnInputFieldValueChanged(string newValue)
        {
            // Text that does not parse as the property type is ignored.
            if (!ParseUtils.TryParse(newValue, Infos.First().Property.PropertyType, out var resultValue))
            {
                return;
            }

            // When both the typed value and the current value are already at or beyond the same
            // bound, clamping would change nothing, so the keystroke is dropped: with max 100 and
            // a current value of 100, typing 1000 returns here.
            if (ParseUtils.TryParse(PropertyValue?.ToString(), Infos.First().Property.PropertyType, out var parseResult))
            {
                switch (_isRealValue)
                {
                    case true:
                        if (Convert.ToSingle(resultValue) >= _maxValue && Convert.ToSingle(parseResult) >= _maxValue ||
                            Convert.ToSingle(resultValue) <= _minValue && Convert.ToSingle(parseResult) <= _minValue)
                        {
                            return;
                        }

                        break;
                    default:
                        if (Convert.ToInt32(resultValue) >= (int) _maxValue && Convert.ToInt32(parseResult) >= (int) _maxValue ||
                            Convert.ToInt32(resultValue) <= (int) _minValue && Convert.ToInt32(parseResult) <= (int) _minValue)
                        {
                            return;
                        }

                        break;
                }
            }

            _valueChanged = true;
            _timeSinceLastChange = 0.66F;

            // When the text equals the last shown text, the value is applied at once without an
            // undo step, and the caret position is kept across the text reset.
            if (newValue == _memento)
            {
                int stringPos = InputField.stringPosition;
                SetFieldValue(resultValue, false, true);
                InputField.SetTextWithoutNotify(newValue);
                InputField.stringPosition = stringPos;
            }
            
            // The first accepted keystroke of an edit snapshots the baselines and executes one
            // undoable command; later keystrokes leave it alone.
            if (_propertyEditCommand == null)
            {
                foreach (InspectorPropertyInfo options in Infos)
                {
                    options.PreModifyValue = options.GetValue(-1);
                }

                _propertyEditCommand = (Command) GetCommand(resultValue);
                _propertyEditCommand.Execute();
            }
        }

        /// <summary>
        /// Also reached when a slider drag ends; newValue is not read, because the input is reset
        /// from PropertyValue.
        /// </summary>
        private void OnInputFieldEndEdit(string newValue)
        {
            InputField.text = PropertyValue?.ToString();
            InputField.stringPosition = 0;
            _valueChanged = false;

            // The temporary undo entries made while typing are removed, leaving
            // _propertyEditCommand as the only entry for this edit.
            _tempCommands.ForEach(CommandsManager.RemoveCommand);
            _tempCommands.Clear();

            if (_propertyEditCommand == null)
            {
                return;
            }

            // The final value is parsed again from the shown value and applied without an undo
            // step, then written into the first command, so one undo covers the whole edit.
            object resultValue = PropertyFieldUtils.Parse(PropertyValue?.ToString(), Infos.First().Property.PropertyType);
            SetFieldValue(resultValue, false, false);

            if (_propertyEditCommand is IChangeValueCommand command)
            {
                command.SetNewValue(resultValue);
            }

            _propertyEditCommand = null;
        }

        private void OnSliderValueChanged(float newValue)
        {
            // Setting text, rather than calling SetTextWithoutNotify, fires
            // OnInputFieldValueChanged, so slider moves follow the typing path.
            InputField.text = newValue.ToString(CultureInfo.InvariantCulture);
        }

        private void OnSliderDragEnded(float newValue)
        {
            OnInputFieldEndEdit(newValue.ToString(CultureInfo.InvariantCulture));
        }

        #endregion
    }
}
