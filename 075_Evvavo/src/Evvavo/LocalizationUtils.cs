using SmartLocalization;

namespace Evvavo
{
    public static class LocalizationUtils
    {
        /// <summary>
        /// The key's text in the loaded language, else the key itself.
        /// </summary>
        public static string Localize(this string key) => LanguageManager.Instance.GetTextValue(key) ?? key;
    }
}
