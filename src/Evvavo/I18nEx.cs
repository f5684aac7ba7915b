/*
 * Extension methods that read an I18n text in the interface language, falling back to English, and
 * test whether it holds any text.
 */
namespace Evvavo
{
    public static class I18nEx
    {
        /// <summary>
        /// The text in the interface language (Settings.Language), else in English.
        /// </summary>
        public static string LocalizedString(this I18n text) =>
            (Settings.Instance.Language switch { "ru" => text?.ru, "zh" => text?.zh, "ko" => text?.ko, _ => null }) ?? text?.en;

        public static string GetCurrentLocale(this I18n i18n) => i18n.LocalizedString();

        public static bool IsEmpty(this I18n i18n)
        {
            // A null I18n counts as empty; because && binds tighter than ||, every language must
            // be null or empty.
            return i18n == null || string.IsNullOrEmpty(i18n.en) && string.IsNullOrEmpty(i18n.ru) && string.IsNullOrEmpty(i18n.zh) && string.IsNullOrEmpty(i18n.ko);
        }
    }
}
