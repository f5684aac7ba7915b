/*
 * Shows a SmartLocalization string in the editor's shared full-name label while the pointer
 * hovers. The text for LocalizationKey is looked up at Start and again on each language change,
 * through a subscription that OnDestroy removes.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evvavo.DesktopEditor
{
    public class SmartLocalizationTooltipHandler : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public string LocalizationKey;
        
        private string _text;
        private bool _pointerDown;
        private EditorUIManager _editorUiManager;

        private void Start()
        {
            _editorUiManager = FindObjectOfType<EditorUIManager>();

            var languageManager = LanguageManager.Instance;
            languageManager.OnChangeLanguage += OnChangeLanguage;
            // Called once directly so that _text is filled before any language change happens.
            OnChangeLanguage(languageManager);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // Nothing is shown while _text is empty, for example when LocalizationKey is empty.
            if (_editorUiManager && _editorUiManager.FullNameLabel && !string.IsNullOrEmpty(_text))
            {
                _editorUiManager.FullNameLabel.Show(_text);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (_editorUiManager && _editorUiManager.FullNameLabel)
            {
                _editorUiManager.FullNameLabel.Hide();
            }
        }

        private void OnDestroy()
        {
            // Checks HasInstance so that unsubscribing only runs when a manager exists.
            if (LanguageManager.HasInstance)
            {
                LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
            }
        }

        private void OnChangeLanguage(LanguageManager languageManager)
        {
            // An empty key leaves the previous text in place.
            if (!string.IsNullOrEmpty(LocalizationKey))
            {
                _text = LanguageManager.Instance.GetTextValue(LocalizationKey);
            }
        }
    }
}
