/*
 * Shows the FullNameLabel with the localized text for the Locale key while the pointer is over
 * this object, and hides it on exit; with no label assigned, both events do nothing.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evvavo.Desktop
{
    public class LocalizedTooltip : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public string Locale;

        [SerializeField]
        private FullNameLabel _fullNameLabel;

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (_fullNameLabel)
            {
                _fullNameLabel.Show(LanguageManager.Instance.GetTextValue(Locale));
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (_fullNameLabel)
            {
                _fullNameLabel.Hide();
            }
        }
    }
}
