namespace Evvavo
{
    /// <summary>
    /// The saved inspector value of one property of an object, under its combined name.
    /// </summary>
    public class InspectorPropertyData
    {
        public string ComponentPropertyName;
        public InspectorPropertyValue PropertyValue = new InspectorPropertyValue();
    }
}
