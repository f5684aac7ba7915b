using SmartLocalization;
using System;
using System.Reflection;

namespace Evvavo
{
    public static class LocalizationUtils
    {
        /// <summary>
        /// The key's text in the loaded language, else the key itself.
        /// </summary>
        public static string Localize(this string key) => LanguageManager.Instance.GetTextValue(key) ?? key;
        /// A component type's inspector name, empty when it has none.
        /// </summary>
        public static I18n GetI18n(Type type)
        {
            return type.GetCustomAttribute<EvvavoInspectorAttribute>(true)?.LocalizedNames ?? new I18n();
        }
    }
}
