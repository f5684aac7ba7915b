using System;

namespace Evvavo
{
    /// <summary>
    /// Shows a component's property or parameterless method in the editor's inspector, and names
    /// a component type there, in each language.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Method)]
    public class EvvavoInspectorAttribute : Attribute
    {
        public readonly I18n LocalizedNames;

        public EvvavoInspectorAttribute(string en, string ru = null, string zh = null, string ko = null)
        {
            LocalizedNames = new I18n { en = en, ru = ru, zh = zh, ko = ko };
        }
    }
}
