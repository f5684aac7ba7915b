/*
 * Binds one inspector property to the object controller that owns it, so its current raw value can
 * be read. PreModifyValue and PreviousValue are free slots that callers fill with earlier values.
 * ControllerId is copied from the controller at construction.
 */
namespace Evvavo
{
    public class InspectorPropertyInfo
    {
        public int ControllerId { get; }
        public ObjectController Controller { get; }
        public InspectorProperty Property { get; }

        public object PreModifyValue { get; set; }
        public object PreviousValue { get; set; }

        public InspectorPropertyInfo(ObjectController controller, InspectorProperty property)
        {
            ControllerId = controller.Id;
            Controller = controller;
            Property = property;
        }

        /// <summary>
        /// The default -1 reads the whole value, and any other index reads one array element. Both
        /// lookups use the combined Property.Name.
        /// </summary>
        public object GetValue(int arrayIndex = -1)
        {
            if (arrayIndex != -1)
            {
                return Controller.GetArrayRawValue(Property.Name, arrayIndex);
            }

            return Controller.GetRawValue(Property.Name);
        }
    }
}
