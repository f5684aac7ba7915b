/*
 * Edits a two-component vector property, Vector2 or Vector2Int, for every entry of Infos through a
 * Vector2InputHandler. The handler's events drive the flow. OnStartEdit snapshots each entry's
 * value and executes a command that stands for the whole edit. OnChanged and Update push live
 * values through SetFieldValue, adding throttled temporary commands. OnEndEdit removes those
 * temporary commands and gives the final value to the start command. _mementos holds the per-axis
 * text last stored, with "-" for an axis that differs across entries.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.Commands;
using Evvavo.DesktopEditor.Commands;

namespace Evvavo.DesktopEditor.UI
{
    /// <summary>
    /// Unity adds a Vector2InputHandler to this GameObject, but InputHandler may still point to one
    /// in a child, because Reset and Awake search children too.
    /// </summary>
    [RequireComponent(typeof(Vector2InputHandler))]
    public class Vector2PropertyField : InspectorPropertyField
    {
        #region Inspector properties

        public Selectable ValueContainer;
        
        public Vector2InputHandler InputHandler;
        
        #endregion
        
        #region Fields and properties
        /// <summary>
        /// Per-axis text of the value last stored or shown; "-" marks an axis whose value differs
        /// across entries. SetFieldValue restores the input from it when nothing changed, and
        /// OnChanged compares the edited component against it.
        /// </summary>
        private readonly Dictionary<VectorAxis, string> _mementos = new Dictionary<VectorAxis, string>
        {
            { VectorAxis.X, string.Empty },
            { VectorAxis.Y, string.Empty },
        };
        
        /// <summary>
        /// Commands added during live edits; OnEndEdit removes each one from CommandsManager, so
        /// only the start-edit command stays in history.
        /// </summary>
        private readonly List<Command> _tempCommands = new List<Command>();
        
        /// <summary>
        /// Set and executed in OnStartEdit; OnEndEdit gives it the final value. While it is null,
        /// OnEndEdit only drops temporary commands.
        /// </summary>
        private Command _propertyEditCommand;

        /// <summary>
        /// Countdown set to 0.66 s by each OnChanged and reduced by unscaled frame time in Update.
        /// </summary>
        private float _timeSinceLastChange;
        /// <summary>
        /// Unscaled time of the last temporary command. Example: a command saved at 10.0 means a
        /// change applied at 10.5 adds none and one at 10.7 adds one.
        /// </summary>
        private float _timeSinceLastTempCommandSave;

        /// <summary>
        /// Set by OnChanged and cleared when Update applies the change or an edit starts or ends.
        /// </summary>
        private bool _valueChanged;
        #endregion
        
        #region Unity methods

        /// <summary>
        /// Unity calls Reset in the editor when the component is added or reset; true also searches
        /// inactive children.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();

            InputHandler = GetComponentInChildren<Vector2InputHandler>(true);
        }
        
        /// <summary>
        /// Fallback when the field was not assigned; Awake runs before OnEnable, which needs the
        /// handler to subscribe.
        /// </summary>
        private void Awake()
        {
            if (!InputHandler)
            {
                InputHandler = GetComponentInChildren<Vector2InputHandler>(true);
            }
        }

        /// <summary>
        /// Applies a change reported by OnChanged on a later frame, unaffected by Time.timeScale.
        /// </summary>
        private void Update()
        {
            if (!_valueChanged)
            {
                return;
            }

            // Clamped so the countdown never drops below 0.
            _timeSinceLastChange = Mathf.Max(_timeSinceLastChange - Time.unscaledDeltaTime, 0);

            // Continues only while the countdown from OnChanged is still above epsilon; at 0 this
            // returns without applying.
            if (!(_timeSinceLastChange > Mathf.Epsilon))
            {
                return;
            }

            _valueChanged = false;
            InputHandler.UpdateValues();

            // Limits temporary history entries to at most one per 0.66 s, so a run of changes does
            // not add one command per change.
            var addCommand = Time.unscaledTime - _timeSinceLastTempCommandSave > 0.66f;
            SetFieldValue(InputHandler.GetValue(), addCommand, true);
            
            UpdateInfosStartValues();
        }
        
        private void OnEnable()
        {
            // Paired with OnDisable so re-enabling does not attach each handler twice.
            InputHandler.StartEdit += OnStartEdit;
            InputHandler.Changed += OnChanged;
            InputHandler.EndEdit += OnEndEdit;
        }

        private void OnDisable()
        {
            InputHandler.StartEdit -= OnStartEdit;
            InputHandler.Changed -= OnChanged;
            InputHandler.EndEdit -= OnEndEdit;
        }
        #endregion

        /// <summary>
        /// Base entry point; applies the value with no history entry and not as a live edit.
        /// </summary>
        protected override void SetFieldValue(object value)
        {
            SetFieldValue(value, false, false);
        }

        /// <summary>
        /// Returns early and restores the input from _mementos when value is null, or when it
        /// equals PropertyValue and no command was asked for. Otherwise it writes the value to
        /// every entry through an executed command and keeps a history entry only if the value
        /// differs from some entry's PreModifyValue.
        /// </summary>
        private void SetFieldValue(object value, bool addCommand, bool isTempOperation)
        {
            if (value == null || PropertyValue != null && VectorEquals(ToVector2(PropertyValue), (Vector2)value) && !addCommand)
            {
                InputHandler.SetValue(MementoToVector2(), false);

                return;
            }

            // Stays true only if value matches every entry's snapshot; with an empty Infos no
            // command is ever added.
            var valueIsNotChanged = true;
            
            foreach (var info in Infos)
            {
                // Falls back to the entry's own value when PropertyValue is null, as for a mixed
                // selection.
                info.PreviousValue = PropertyValue ?? info.GetValue(NonArrayIndex);
                // A missing pre-edit snapshot is compared as (0, 0).
                var infoPreModifyValue = info.PreModifyValue ?? default(Vector2);

                // Values stored as JSON objects are turned into Vector2 before comparing.
                if (info.PreModifyValue is Newtonsoft.Json.Linq.JObject valueJObject)
                {
                    infoPreModifyValue = Newtonsoft.Json.JsonConvert.DeserializeObject<UnityEngine.Vector2>(valueJObject.ToString(), new WanzyeeStudio.Json.Vector2Converter());
                }

                if (value is Newtonsoft.Json.Linq.JObject valueJObject1)
                {
                    value = Newtonsoft.Json.JsonConvert.DeserializeObject<UnityEngine.Vector2>(valueJObject1.ToString(), new WanzyeeStudio.Json.Vector2Converter());
                }
                
                // For array properties the snapshot is the whole list; only the element at
                // ArrayIndex is compared.
                if (ValueIsArray(infoPreModifyValue))
                {
                    infoPreModifyValue = ((IList)infoPreModifyValue)[ArrayIndex];
                }

                try
                {
                    if (!VectorEquals(ToVector2(infoPreModifyValue), (Vector2)value))
                    {
                        valueIsNotChanged = false;
                    }
                }
                catch (System.InvalidCastException ex)
                {
                    // A value that is neither Vector2 nor Vector2Int stops here, before
                    // PropertyValue or any command changes.
                    Debug.LogError($"InvalidCastException: value = {value} [{value?.GetType()}], info.PreModifyValue = {infoPreModifyValue} [{infoPreModifyValue?.GetType()}]\n{ex}", this);
                    return;
                }
            }

            PropertyValue = value;

            // Example: snapshot (1, 2) on every entry and value (1, 2) leave valueIsNotChanged
            // true, so no history entry is added even if one was requested.
            addCommand = addCommand && !valueIsNotChanged;

            var command = GetCommand(PropertyValue, addCommand, false);
            // Executed even when addCommand is false, so the value still reaches the targets.
            command.Execute();

            // Only live edits are recorded here, so OnEndEdit can remove them once the final value
            // is set.
            if (addCommand && isTempOperation)
            {
                _timeSinceLastTempCommandSave = Time.unscaledTime;
                _tempCommands.Add((Command)command);
            }
        }
        /// <summary>
        /// Vector2Int properties get integer-only input, other types standard text; First throws
        /// when Infos is empty.
        /// </summary>
        protected override void InitCustomPropertyField()
        {
            var propertyType = Infos.First().Property.PropertyType;

            if (propertyType != null && propertyType == typeof(Vector2Int))
            {
                InputHandler.SetContentType(TMP_InputField.ContentType.IntegerNumber);
            }
            else
            {
                InputHandler.SetContentType(TMP_InputField.ContentType.Standard);
            }
        }

        #region Event Handles
        /// <summary>
        /// Receives a property's new value and updates PropertyValue, _mementos and the displayed
        /// text; null means the entries hold different values.
        /// </summary>
        public override void ModifyPropertyCallback(object value, int index = NonArrayIndex)
        {
            // False once the Unity object is destroyed, so callbacks arriving after that are
            // ignored.
            if (!this)
            {
                return;
            }

            // Array values are reduced to the element at ArrayIndex.
            if (ValueIsArray(value) && value != null)
            {
                value = ((IList)value)[ArrayIndex];
            }

            if (value is Newtonsoft.Json.Linq.JObject valueJObject)
            {
                value = Newtonsoft.Json.JsonConvert.DeserializeObject<UnityEngine.Vector2>(valueJObject.ToString(), new WanzyeeStudio.Json.Vector2Converter());
            }
            
            PropertyValue = value;

            if (PropertyValue == null)
            {
                // Outside an array member every axis is shown as "-".
                if (IsSelectedSingleProperty || IsArrayMember == false)
                {
                    InputHandler.ShowGroupValue("-", "-");
                    
                    _mementos[VectorAxis.X] = "-";
                    _mementos[VectorAxis.Y] = "-";
                }
                else
                {
                    // Reads each entry's list and its element at ArrayIndex, or (0, 0) when the
                    // list is shorter; Cast throws if a value is not IList<Vector2>.
                    var values = Infos.Select(info => info.GetValue(NonArrayIndex)).Cast<IList<UnityEngine.Vector2>>().ToList().Select(
                        vector2Array => vector2Array.ElementAtOrDefault(ArrayIndex)).ToList();

                    var firstVector2 = values.First();

                    // An axis shows the shared value when every entry approximately matches the
                    // first, else "-". Example: (1, 2) and (1, 3) show "1" and "-".
                    var x = values.All(vector => Mathf.Approximately(vector.x, firstVector2.x)) ? firstVector2.x.ToString(CultureInfo.InvariantCulture).Replace(",", ".") : "-";
                    var y = values.All(vector => Mathf.Approximately(vector.y, firstVector2.y)) ? firstVector2.y.ToString(CultureInfo.InvariantCulture).Replace(",", ".") : "-";
                    InputHandler.ShowGroupValue(x, y);

                    _mementos[VectorAxis.X] = x;
                    _mementos[VectorAxis.Y] = y;
                }
            }
            else
            {
                if (PropertyValue is UnityEngine.Vector2 vectorValue)
                {
                    _mementos[VectorAxis.X] = vectorValue.x.ToString(CultureInfo.InvariantCulture).Replace(",", ".");
                    _mementos[VectorAxis.Y] = vectorValue.y.ToString(CultureInfo.InvariantCulture).Replace(",", ".");
                }
                else if (PropertyValue is UnityEngine.Vector2Int vectorIntValue)
                {
                    // Integer components use the current culture, so commas are turned into dots.
                    _mementos[VectorAxis.X] = vectorIntValue.x.ToString().Replace(",", ".");
                    _mementos[VectorAxis.Y] = vectorIntValue.y.ToString().Replace(",", ".");
                }
                else
                {
                    // Any other value type is shown as zeros.
                    _mementos[VectorAxis.X] = "0";
                    _mementos[VectorAxis.Y] = "0";
                }

                // Parses the memento text back into numbers for the handler, whose value takes a
                // Vector3 with z left at 0.
                if (float.TryParse(_mementos[VectorAxis.X], NumberStyles.Float, CultureInfo.InvariantCulture, out var xValue) && float.TryParse(_mementos[VectorAxis.Y], NumberStyles.Float, CultureInfo.InvariantCulture, out var yValue))
                {
                    InputHandler.SetValue(new Vector3(xValue, yValue), true);
                }
            }
        }

        /// <summary>
        /// Snapshots each entry's value into PreModifyValue, then stores the handler's current
        /// values as mementos before the edit command is made.
        /// </summary>
        private void OnStartEdit(TransformPart transformPart, VectorComponentInputField handler)
        {
            _valueChanged = false;

            foreach (var info in Infos)
            {
                info.PreModifyValue = info.GetValue(NonArrayIndex);
                if (info.PreModifyValue is Newtonsoft.Json.Linq.JObject valueJObject)
                {
                    info.PreModifyValue = Newtonsoft.Json.JsonConvert.DeserializeObject<UnityEngine.Vector2>(valueJObject.ToString(), new WanzyeeStudio.Json.Vector2Converter());
                }
            }
            InputHandler.UpdateValues();
            
            _mementos[VectorAxis.X] = InputHandler.GetValue().x.ToString(CultureInfo.InvariantCulture).Replace(",", ".");
            _mementos[VectorAxis.Y] = InputHandler.GetValue().y.ToString(CultureInfo.InvariantCulture).Replace(",", ".");
            
            // true asks for a history entry; OnEndEdit later completes this command with the final
            // value.
            var command = GetCommand(InputHandler.GetValue(), true, false);
            _propertyEditCommand = (Command)command;

            command.Execute();
        }
        
        /// <summary>
        /// Schedules the value for Update. When the edited component's text still matches its
        /// memento, the value is applied at once without a command and the stored text, including
        /// any "-", is shown again.
        /// </summary>
        private void OnChanged(TransformPart transformPart, VectorComponentInputField handler)
        {
            _valueChanged = true;
            _timeSinceLastChange = 0.66f;

            if (EqualsWithMemento(handler))
            {
                SetFieldValue(InputHandler.GetValue(), false, true);

                InputHandler.ShowGroupValue(_mementos[VectorAxis.X], _mementos[VectorAxis.Y]);
            }
        }
        
        /// <summary>
        /// Removes every temporary command, then applies the final value without a new command and
        /// stores it in the start command, leaving one history entry per edit.
        /// </summary>
        private void OnEndEdit(TransformPart transformPart, VectorComponentInputField handler)
        {
            _valueChanged = false;
            _tempCommands.ForEach(CommandsManager.RemoveCommand);
            _tempCommands.Clear();

            if (_propertyEditCommand == null)
            {
                return;
            }

            // Writes the final value to the targets before the start command takes it as its new
            // value.
            SetFieldValue(InputHandler.GetValue(), false, false);

            (_propertyEditCommand as IChangeValueCommand)?.SetNewValue(InputHandler.GetValue());
        }

        private bool EqualsWithMemento(VectorComponentInputField handler)
        {
            // Exact text comparison; a "-" memento never matches a formatted number.
            return _mementos[handler.Axis] == handler.Value.ToString(CultureInfo.InvariantCulture);
        }
        
        /// <summary>
        /// Rebuilds the stored value from the memento text; SetFieldValue uses it to undo an input
        /// that changed nothing.
        /// </summary>
        private Vector2 MementoToVector2() => new Vector2(
            (float)PropertyFieldUtils.Parse(_mementos[VectorAxis.X], typeof(float)),
            (float)PropertyFieldUtils.Parse(_mementos[VectorAxis.Y], typeof(float)));

        /// <summary>
        /// Vector2Int converts implicitly; any other non-Vector2 type throws InvalidCastException
        /// at the cast.
        /// </summary>
        private static Vector2 ToVector2(object value) => value is Vector2Int intValue ? intValue : (Vector2)value;
        
        /// <summary>
        /// Per-axis Mathf.Approximately, so tiny float differences do not count as a change.
        /// </summary>
        private static bool VectorEquals(Vector2 a, Vector2 b) => Mathf.Approximately(a.x, b.x) && Mathf.Approximately(a.y, b.y);
        #endregion
    }
}
