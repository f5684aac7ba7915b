/*
 * Edits a three-component vector property, Vector3 or Vector3Int, for every entry of Infos through
 * a Vector3InputHandler. OnStartEdit snapshots each entry's value and executes a command that
 * represents the whole edit in history. OnChanged marks a pending change that Update applies
 * through SetFieldValue, adding a temporary command at most every 0.66 s. OnEndEdit removes those
 * temporaries and hands the final value to the start command. _mementos keeps the per-axis text
 * last stored, with "-" for an axis that differs across entries.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.DesktopEditor.Commands;
using Evvavo.Commands;
using Newtonsoft.Json;

namespace Evvavo.DesktopEditor.UI
{
    /// <summary>
    /// Unity adds a Vector3InputHandler to this GameObject, but Reset and Awake may pick one from a
    /// child instead.
    /// </summary>
    [RequireComponent(typeof(Vector3InputHandler))]
    public class Vector3PropertyField : InspectorPropertyField
    {
        #region Inspector properties

        public Selectable ValueContainer;
        
        public Vector3InputHandler InputHandler;
        #endregion
        
        #region Fields and properties
        
        /// <summary>
        /// Per-axis text of the value last stored or shown; "-" marks an axis that differs across
        /// entries. It is the reference for "nothing changed" checks and the source for restoring
        /// the input.
        /// </summary>
        private readonly Dictionary<VectorAxis, string> _mementos = new Dictionary<VectorAxis, string>
        {
            { VectorAxis.X, string.Empty },
            { VectorAxis.Y, string.Empty },
            { VectorAxis.Z, string.Empty },
        };
        
        /// <summary>
        /// Commands added during live edits, all removed from CommandsManager when editing ends.
        /// </summary>
        private readonly List<Command> _tempCommands = new List<Command>();
        /// <summary>
        /// Command executed in OnStartEdit and completed with the final value in OnEndEdit; null
        /// until an edit starts.
        /// </summary>
        private Command _propertyEditCommand;

        /// <summary>
        /// Countdown that each OnChanged resets to 0.66 s.
        /// </summary>
        private float _timeSinceLastChange;
        /// <summary>
        /// Unscaled time of the last temporary command, used to throttle new ones.
        /// </summary>
        private float _timeSinceLastTempCommandSave;

        /// <summary>
        /// Pending-change flag set by OnChanged and cleared when the change is applied or an edit
        /// starts or ends.
        /// </summary>
        private bool _valueChanged;
        #endregion
        
        #region Unity methods

        /// <summary>
        /// Editor-time lookup; true includes inactive children.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();

            InputHandler = GetComponentInChildren<Vector3InputHandler>(true);
        }
        
        /// <summary>
        /// Awake precedes OnEnable, so the handler is found before its events are subscribed.
        /// </summary>
        private void Awake()
        {
            if (!InputHandler)
            {
                InputHandler = GetComponentInChildren<Vector3InputHandler>(true);
            }
        }

        /// <summary>
        /// Applies a pending change on a later frame using unscaled time.
        /// </summary>
        private void Update()
        {
            if (!_valueChanged)
            {
                return;
            }

            // Clamped at 0.
            _timeSinceLastChange = Mathf.Max(_timeSinceLastChange - Time.unscaledDeltaTime, 0);

            // Continues only while the countdown is above epsilon; once it reaches 0 nothing is
            // applied.
            if (!(_timeSinceLastChange > Mathf.Epsilon))
            {
                return;
            }

            _valueChanged = false;
            InputHandler.UpdateValues();
                        
            // Example: last temporary command at 5.0; a change applied at 5.4 adds none, one at
            // 5.8 adds a history entry.
            var addCommand = Time.unscaledTime - _timeSinceLastTempCommandSave > 0.66f;
            SetFieldValue(InputHandler.GetValue(), addCommand, true);

            UpdateInfosStartValues();
        }
        
        private void OnEnable()
        {
            // Paired with OnDisable so handlers are never attached twice.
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
        /// Applies a value with no history entry and not as a live edit.
        /// </summary>
        protected override void SetFieldValue(object value)
        {
            SetFieldValue(value, false, false);
        }

        /// <summary>
        /// Returns early and restores the input from _mementos when value is null, or when it
        /// equals PropertyValue and no command was requested. Otherwise it compares value with each
        /// entry's pre-edit snapshot and writes it through an executed command. The command enters
        /// history only when requested and some entry really changes.
        /// </summary>
        private void SetFieldValue(object value, bool addCommand, bool isTempOperation)
        {
            if (value == null || PropertyValue != null && VectorEquals(ToVector3(PropertyValue), (Vector3)value) && !addCommand)
            {
                var memento = MementoToVector3();

                InputHandler.SetValue(memento, false);

                return;
            }

            // Ends true only if value matches every snapshot; an empty Infos leaves it true.
            bool valueIsNotChanged = true;

            foreach (var info in Infos)
            {
                // With a null PropertyValue, as for a mixed selection, each entry keeps its own
                // current value.
                info.PreviousValue = PropertyValue ?? info.GetValue(NonArrayIndex);

                // A missing snapshot counts as (0, 0, 0).
                var infoPreModifyValue = info.PreModifyValue ?? default(Vector3);
                // JSON-object snapshots and values are converted to Vector3 before comparing.
                if (info.PreModifyValue is Newtonsoft.Json.Linq.JObject valueJObject)
                {
                    infoPreModifyValue = Newtonsoft.Json.JsonConvert.DeserializeObject<UnityEngine.Vector3>(valueJObject.ToString(), new WanzyeeStudio.Json.Vector3Converter());
                }

                if (value is Newtonsoft.Json.Linq.JObject valueJObject1)
                {
                    value = Newtonsoft.Json.JsonConvert.DeserializeObject<UnityEngine.Vector3>(valueJObject1.ToString(), new WanzyeeStudio.Json.Vector3Converter());
                }

                // For array properties only the element at ArrayIndex is compared.
                if (ValueIsArray(infoPreModifyValue))
                {
                    infoPreModifyValue = ((IList)infoPreModifyValue)[ArrayIndex];
                }

                try
                {
                    if (!VectorEquals(ToVector3(infoPreModifyValue), (Vector3)value))
                    {
                        valueIsNotChanged = false;
                    }
                }
                catch (System.InvalidCastException ex)
                {
                    // Any type other than Vector3 or Vector3Int ends the call before PropertyValue
                    // or any command changes.
                    Debug.LogError($"InvalidCastException: value = {value} [{value?.GetType()}], info.PreModifyValue = {infoPreModifyValue} [{infoPreModifyValue?.GetType()}]\n{ex}", this);
                    return;
                }

            }

            PropertyValue = value;

            // Example: snapshot (0, 1, 0) everywhere and value (0, 1, 0) leave valueIsNotChanged
            // true, so no history entry is added.
            addCommand = addCommand && !valueIsNotChanged;

            var command = GetCommand(PropertyValue, addCommand, false);
            // The command runs even without a history entry, so targets always receive the value.
            command.Execute();

            // Only live edits are tracked for removal in OnEndEdit.
            if (addCommand && isTempOperation)
            {
                _timeSinceLastTempCommandSave = Time.unscaledTime;
                _tempCommands.Add((Command)command);
            }
        }
        /// <summary>
        /// Vector3Int properties get integer-only input; First throws on an empty Infos.
        /// </summary>
        protected override void InitCustomPropertyField()
        {
            var propertyType = Infos.First().Property.PropertyType;

            if (propertyType != null && propertyType == typeof(Vector3Int))
            {
                InputHandler.SetContentType(TMP_InputField.ContentType.IntegerNumber);
            }
            else
            {
                InputHandler.SetContentType(TMP_InputField.ContentType.Standard);
            }


        }

        /// <summary>
        /// Updates PropertyValue, _mementos and the shown text from a property's new value; null
        /// means the entries disagree.
        /// </summary>
        public override void ModifyPropertyCallback(object value, int index = NonArrayIndex)
        {
            // False once the Unity object is destroyed, so late callbacks do nothing.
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
                value = Newtonsoft.Json.JsonConvert.DeserializeObject<UnityEngine.Vector3>(valueJObject.ToString(), new WanzyeeStudio.Json.Vector3Converter());
            }
            
            PropertyValue = value;

            if (PropertyValue == null)
            {
                // Outside an array member all three axes show "-".
                if (IsSelectedSingleProperty || IsArrayMember == false)
                {
                    InputHandler.ShowGroupValue("-", "-", "-");

                    _mementos[VectorAxis.X] = "-";
                    _mementos[VectorAxis.Y] = "-";
                    _mementos[VectorAxis.Z] = "-";
                }
                else
                {
                    // Takes each entry's list element at ArrayIndex, or (0, 0, 0) for a shorter
                    // list; Cast throws if a value is not IList<Vector3>.
                    var values = Infos.Select(info => info.GetValue(NonArrayIndex)).Cast<IList<UnityEngine.Vector3>>().ToList().Select(
                        vector3Array => vector3Array.ElementAtOrDefault(ArrayIndex)).ToList();
                    
                    var firstVector3 = values.First();

                    // Each axis shows the first entry's value only when every entry approximately
                    // matches it. Example: (1, 2, 3) and (1, 2, 4) show "1", "2", "-".
                    var x = values.All(vector => Mathf.Approximately(vector.x, firstVector3.x)) ? firstVector3.x.ToString(CultureInfo.InvariantCulture).Replace(",", ".") : "-";
                    var y = values.All(vector => Mathf.Approximately(vector.y, firstVector3.y)) ? firstVector3.y.ToString(CultureInfo.InvariantCulture).Replace(",", ".") : "-";
                    var z = values.All(vector => Mathf.Approximately(vector.z, firstVector3.z)) ? firstVector3.z.ToString(CultureInfo.InvariantCulture).Replace(",", ".") : "-";
                    InputHandler.ShowGroupValue(x, y, z);

                    _mementos[VectorAxis.X] = x;
                    _mementos[VectorAxis.Y] = y;
                    _mementos[VectorAxis.Z] = z;
                }
            }
            else
            {
                if (PropertyValue is UnityEngine.Vector3 vectorValue)
                {
                    _mementos[VectorAxis.X] = vectorValue.x.ToString(CultureInfo.InvariantCulture).Replace(",", ".");
                    _mementos[VectorAxis.Y] = vectorValue.y.ToString(CultureInfo.InvariantCulture).Replace(",", ".");
                    _mementos[VectorAxis.Z] = vectorValue.z.ToString(CultureInfo.InvariantCulture).Replace(",", ".");
                }
                else if (PropertyValue is UnityEngine.Vector3Int vectorIntValue)
                {
                    // Integer components use the current culture, hence the comma replacement.
                    _mementos[VectorAxis.X] = vectorIntValue.x.ToString().Replace(",", ".");
                    _mementos[VectorAxis.Y] = vectorIntValue.y.ToString().Replace(",", ".");
                    _mementos[VectorAxis.Z] = vectorIntValue.z.ToString().Replace(",", ".");
                }
                else
                {
                    // Unknown value types are shown as zeros.
                    _mementos[VectorAxis.X] = "0";
                    _mementos[VectorAxis.Y] = "0";
                    _mementos[VectorAxis.Z] = "0";
                }
                
                // Shows the memento text directly rather than parsing it back into numbers.
                InputHandler.ShowGroupValue(_mementos[VectorAxis.X], _mementos[VectorAxis.Y], _mementos[VectorAxis.Z]);
            }
        }
        
        #region Event Handles

        /// <summary>
        /// Snapshots each entry's value, stores the handler's values as mementos and executes the
        /// command that stands for the whole edit.
        /// </summary>
        private void OnStartEdit(TransformPart transformPart, VectorComponentInputField handler)
        {
            _valueChanged = false;
            
            foreach (var info in Infos)
            {
                info.PreModifyValue = info.GetValue(NonArrayIndex);
                if (info.PreModifyValue is Newtonsoft.Json.Linq.JObject valueJObject)
                {
                    info.PreModifyValue = Newtonsoft.Json.JsonConvert.DeserializeObject<UnityEngine.Vector3>(valueJObject.ToString(), new WanzyeeStudio.Json.Vector3Converter());
                }
            }
            InputHandler.UpdateValues();
            
            // Formatted with the current culture and commas turned into dots, while
            // EqualsWithMemento formats with the invariant culture.
            _mementos[VectorAxis.X] = InputHandler.GetValue().x.ToString().Replace(",", ".");
            _mementos[VectorAxis.Y] = InputHandler.GetValue().y.ToString().Replace(",", ".");
            _mementos[VectorAxis.Z] = InputHandler.GetValue().z.ToString().Replace(",", ".");

            // true requests a history entry, completed later by OnEndEdit.
            var command = GetCommand(InputHandler.GetValue(), true, false);
            _propertyEditCommand = (Command)command;

            command.Execute();
        }
        
        /// <summary>
        /// Schedules the value for Update; if the edited component's text equals its memento, the
        /// value is applied immediately without a command and the stored text, including "-", is
        /// shown again.
        /// </summary>
        private void OnChanged(TransformPart transformPart, VectorComponentInputField handler)
        {
            _valueChanged = true;
            _timeSinceLastChange = 0.66f;

            if (EqualsWithMemento(handler))
            {
                SetFieldValue(InputHandler.GetValue(), false, true);

                InputHandler.ShowGroupValue(_mementos[VectorAxis.X], _mementos[VectorAxis.Y], _mementos[VectorAxis.Z]);
            }
        }
        
        /// <summary>
        /// Removes every temporary command, then writes the final value and stores it in the start
        /// command, leaving one history entry per edit.
        /// </summary>
        private void OnEndEdit(TransformPart transformPart, VectorComponentInputField handler)
        {
            _valueChanged = false;
            _tempCommands.ForEach(CommandsManager.RemoveCommand);
            _tempCommands.Clear();

            // Without a started edit there is no command to complete.
            if (_propertyEditCommand == null)
            {
                return;
            }

            SetFieldValue(InputHandler.GetValue(), false, false);

            if (_propertyEditCommand is IChangeValueCommand changeValueCommand)
            {
                changeValueCommand.SetNewValue(InputHandler.GetValue());
            }
        }

        private bool EqualsWithMemento(VectorComponentInputField handler)
        {
            // Exact string match; a "-" memento never equals a number.
            return _mementos[handler.Axis] == handler.Value.ToString(CultureInfo.InvariantCulture);
        }
        
        /// <summary>
        /// Rebuilds the stored value from the memento text for SetFieldValue's early return.
        /// </summary>
        private Vector3 MementoToVector3() => new Vector3(
            (float)PropertyFieldUtils.Parse(_mementos[VectorAxis.X], typeof(float)),
            (float)PropertyFieldUtils.Parse(_mementos[VectorAxis.Y], typeof(float)),
            (float)PropertyFieldUtils.Parse(_mementos[VectorAxis.Z], typeof(float)));

        /// <summary>
        /// Vector3Int converts implicitly; other non-Vector3 types throw InvalidCastException.
        /// </summary>
        private static Vector3 ToVector3(object value) => value is Vector3Int intValue ? intValue : (Vector3)value;
        
        /// <summary>
        /// Absolute tolerance of 0.00001 per axis: 1.000005 and 1.0 count as equal, 1.00002 and 1.0
        /// do not.
        /// </summary>
        private static bool VectorEquals(Vector3 a, Vector3 b) => Mathf.Abs(a.x - b.x) < 0.00001f 
                                                                  && Mathf.Abs(a.y - b.y) < 0.00001f 
                                                                  && Mathf.Abs(a.z - b.z) < 0.00001f;
        #endregion
    }
}
