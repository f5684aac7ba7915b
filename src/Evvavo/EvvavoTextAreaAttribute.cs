using System;

namespace Evvavo
{
    /// <summary>
    /// Shows a string property as a multi-line text area.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class EvvavoTextAreaAttribute : Attribute
    {
    }
}
