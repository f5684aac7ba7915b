/*
 * Inspector field for boolean properties, connecting an InspectorToggleButton to the
 * modify-property command. Toggle changes go through FieldValue into SetFieldValue.
 * ModifyPropertyCallback updates the toggle from outside without running a command.
 */
using System.Collections;
using Evvavo.DesktopEditor.Commands;

namespace Evvavo.DesktopEditor.UI
{
    public sealed class BoolPropertyField : InspectorPropertyField
    {
        public InspectorToggleButton Toggle;

        protected override void SetFieldValue(object value)
        {
            foreach (var info in Infos)
            {
                // Each info records its value before the change, taken from the cached
                // PropertyValue or, if that is null, read from the info.
                info.PreModifyValue = PropertyValue ?? info.GetValue();
            }
            
            PropertyValue = value;
            ICommand modifyPropertyCommand = GetCommand(value);
            modifyPropertyCommand.Execute();
        }

        protected override void InitCustomPropertyField()
        {
            Toggle.StateChanged += OnStateChanged;
        }

        private void OnStateChanged(object newValue)
        {
            // Equal values are ignored, so re-reporting the current state does not run another
            // command.
            if (Equals(FieldValue, newValue))
            {
                return;
            }

            FieldValue = newValue;
        }

        public override void ModifyPropertyCallback(object value, int index)
        {
            // Unity's overloaded bool check: returns when this component has already been
            // destroyed.
            if (!this)
            {
                return;
            }

            if (ValueIsArray(value) && value != null)
            {
                // For array members, the element at this row's ArrayIndex is taken from the whole
                // list.
                value = ((IList) value)[ArrayIndex];
            }

            PropertyValue = value;
            Toggle.SetState(PropertyValue);
        }
    }
}
