using System;

namespace Evvavo
{
    /// <summary>
    /// A warning shown by an icon next to the property's name in the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class WarningTooltipAttribute : Attribute
    {
        public readonly I18n LocalizedNames;

        public WarningTooltipAttribute(string en, string ru = null, string zh = null, string ko = null)
        {
            LocalizedNames = new I18n { en = en, ru = ru, zh = zh, ko = ko };
        }
    }
}
