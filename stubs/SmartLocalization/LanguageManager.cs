// Stand-in of the SmartLocalization plug-in's LanguageManager: no language files ship, so a key's text is the key itself.
using System;

namespace SmartLocalization
{
    public class LanguageManager : UnityEngine.MonoBehaviour
    {
        private static LanguageManager s_instance;

        public static LanguageManager Instance
        {
            get
            {
                if (!s_instance)
                {
                    var gameObject = new UnityEngine.GameObject(nameof(LanguageManager));
                    DontDestroyOnLoad(gameObject);
                    s_instance = gameObject.AddComponent<LanguageManager>();
                }

                return s_instance;
            }
        }

        public static bool HasInstance => s_instance;

        public event Action<LanguageManager> OnChangeLanguage;

        /// <summary>The code of the language in use.</summary>
        public string CurrentLanguage { get; private set; } = "en";

        public void ChangeLanguage(string languageCode)
        {
            CurrentLanguage = languageCode;
            OnChangeLanguage?.Invoke(this);
        }

        public string GetTextValue(string key) => key;
    }
}
