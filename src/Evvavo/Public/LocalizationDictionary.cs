using System;
using System.Collections.Generic;
using System.Linq;
using SmartLocalization;

namespace Evvavo.Public
{
    /// <summary>
    /// A text in several languages, by language code.
    /// </summary>
    [Serializable]
    public class LocalizationDictionary
    {
        public Dictionary<string, string> Values = new Dictionary<string, string>();

        /// <summary>
        /// The text in the current language, else in English, else any.
        /// </summary>
        public string GetCurrentLocale()
        {
            string language = LanguageManager.Instance.CurrentLanguage;
            return Values.TryGetValue(language, out string text) || Values.TryGetValue("en", out text) ? text : Values.Values.FirstOrDefault();
        }
    }
}
