namespace Evvavo
{
    public static class I18nEx
    {
        /// <summary>
        /// The text in the interface language (Settings.Language), else in English.
        /// </summary>
        public static string LocalizedString(this I18n text) =>
            (Settings.Instance.Language switch { "ru" => text?.ru, "zh" => text?.zh, "ko" => text?.ko, _ => null }) ?? text?.en;
    }
}
