/*
 * Keeps an Image's sprite in step with the current SmartLocalization language. Awake picks the
 * sprite for the loaded culture and subscribes to language changes, and each change repeats the
 * same lookup. OnDestroy unsubscribes when the language manager still exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Evvavo;

namespace Evvavo.UI
{
    [RequireComponent(typeof(Image))]
    public class LocalizedImage: MonoBehaviour
    {
        private Image _image;
        
        /// <summary>
        /// Looked up by language. Every culture without its own entry, and the case where no
        /// culture is loaded, falls back to the English entry.
        /// </summary>
        public List<LocalizationImageContainer> Locales;
        
        private void Awake()
        {
            _image = GetComponent<Image>();
            _image.sprite = GetCurrentLocale().Image;
            // The first sprite is set before subscribing, so the image is correct even if the
            // language never changes.
            SmartLocalization.LanguageManager.Instance.OnChangeLanguage += OnLanguageChanged;
        }

        private void OnLanguageChanged(SmartLocalization.LanguageManager languageManager)
        {
            _image.sprite = GetCurrentLocale().Image;
        }
        
        private LocalizationImageContainer GetCurrentLocale()
        {
            // English is used when no language manager exists yet or no culture has been loaded.
            if (!SmartLocalization.LanguageManager.HasInstance || 
                SmartLocalization.LanguageManager.Instance.CurrentlyLoadedCulture == null)
            {
                return Locales.Find(a => a.LocalizationKey == Language.English);
            }
            
            var languageCode = SmartLocalization.LanguageManager.Instance.CurrentlyLoadedCulture.languageCode;
            // Codes are compared exactly. For example, "ru" selects the Russian entry, while any
            // unlisted code such as "de" falls back to English.
            return languageCode switch
            {
                "en" => Locales.Find(a => a.LocalizationKey == Language.English),
                "ru" => Locales.Find(a => a.LocalizationKey == Language.Russian),
                "cn" => Locales.Find(a => a.LocalizationKey == Language.Chinesish),
                "ko" => Locales.Find(a => a.LocalizationKey == Language.Korean),
                "kk" => Locales.Find(a => a.LocalizationKey == Language.Kazakh),
                _ => Locales.Find(a => a.LocalizationKey == Language.English),
            };
        }
        
        private void OnDestroy()
        {
            // When the manager object is already destroyed, no unsubscription is attempted.
            if (!SmartLocalization.LanguageManager.Instance)
            {
                return;
            }
            
            SmartLocalization.LanguageManager.Instance.OnChangeLanguage -= OnLanguageChanged;
        }
    }
}
