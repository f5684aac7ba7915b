using System;

namespace Evvavo
{
    /// <summary>
    /// An enum value's name in the inspector, in each language.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ItemAttribute : Attribute
    {
        public readonly I18n LocalizedNames;

        public ItemAttribute(string en, string ru = null, string zh = null, string ko = null)
        {
            LocalizedNames = new I18n { en = en, ru = ru, zh = zh, ko = ko };
        }
    }
}
