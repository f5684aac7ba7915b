using SmartLocalization;

namespace Evvavo
{
    public static class I18nEx
    {
        /// <summary>
        /// The text in the loaded language, else the English one.
        /// </summary>
        public static string GetCurrentLocale(this I18n i18n)
        {
            if (i18n == null)
            {
                return null;
            }

            string text = LanguageManager.Instance.CurrentLanguage switch
            {
                "ru" => i18n.ru,
                "zh" => i18n.zh,
                "ko" => i18n.ko,
                _ => i18n.en
            };

            return string.IsNullOrEmpty(text) ? i18n.en : text;
        }

        public static bool IsEmpty(this I18n i18n)
        {
            return i18n == null || string.IsNullOrEmpty(i18n.en) && string.IsNullOrEmpty(i18n.ru) && string.IsNullOrEmpty(i18n.zh) && string.IsNullOrEmpty(i18n.ko);
        }
    }
}
