// Stand-in of the SmartLocalization plug-in's LanguageManager: the loaded language and its texts (none are shipped here).
using System.Collections.Generic;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager : MonoBehaviour
    {
        private static LanguageManager s_Instance;
        private readonly Dictionary<string, string> m_Texts = new Dictionary<string, string>();

        public static bool HasInstance => s_Instance;

        /// <summary>Made on first use, with the default language (English) loaded.</summary>
        public static LanguageManager Instance
        {
            get
            {
                if (!s_Instance)
                {
                    s_Instance = new GameObject("LanguageManager").AddComponent<LanguageManager>();
                    s_Instance.CurrentlyLoadedCulture = new SmartCultureInfo("en", "English", "English", false);
                }

                return s_Instance;
            }
        }

        public SmartCultureInfo CurrentlyLoadedCulture { get; private set; }

        public string CurrentLanguage => CurrentlyLoadedCulture.languageCode;

        public ChangeLanguageEventHandler OnChangeLanguage;

        /// <summary>The text of the key in the loaded language; the key itself when it has none (no texts are loaded here).</summary>
        public string GetTextValue(string key) => key != null && m_Texts.TryGetValue(key, out string value) ? value : key;
    }
}
