/*
 * Shows the current-locale text of a LocalizationDictionary in the editor's shared full-name label
 * while the pointer is over this element, and hides the label on exit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Evvavo.Public;

namespace Evvavo.DesktopEditor
{
    public class LocalizationDictionaryTooltipHandler : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public LocalizationDictionary LocalizationDictionary;

        private bool _pointerDown;
        private EditorUIManager _editorUiManager;

        private void Start()
        {
            // Looked up once; if no EditorUIManager exists, the hover handlers do nothing.
            _editorUiManager = FindObjectOfType<EditorUIManager>();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // The locale text is read on each enter, so a language switch appears on the next
            // hover.
            if (_editorUiManager && _editorUiManager.FullNameLabel)
            {
                _editorUiManager.FullNameLabel.Show(LocalizationDictionary.GetCurrentLocale());
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (_editorUiManager && _editorUiManager.FullNameLabel)
            {
                _editorUiManager.FullNameLabel.Hide();
            }
        }
    }
}
