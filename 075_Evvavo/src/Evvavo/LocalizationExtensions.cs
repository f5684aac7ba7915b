using SmartLocalization;

namespace Evvavo
{
    public static class LocalizationExtensions
    {
        /// <summary>
        /// The text of a localization key in the current language.
        /// </summary>
        public static string Localize(this string key) => LanguageManager.Instance.GetTextValue(key);
    }
}
