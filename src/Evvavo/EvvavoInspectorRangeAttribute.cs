using System;

namespace Evvavo
{
    /// <summary>
    /// Shows a number property as a slider between the two values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class EvvavoInspectorRangeAttribute : Attribute
    {
        public readonly float MinValue;
        public readonly float MaxValue;

        public EvvavoInspectorRangeAttribute(float minValue, float maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }
    }
}
