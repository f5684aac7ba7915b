/*
 * Shows a fixed Text in the editor's shared full-name label while the pointer hovers, and hides it
 * on exit. Start is protected so that subclasses such as PropertyTooltipHandler can call it from
 * their own Start.
 */
using Evvavo.Public;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evvavo.DesktopEditor
{
    public class TooltipHandler : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public string Text;

        private bool _pointerDown;
        private EditorUIManager _editorUiManager;

        protected void Start()
        {
            // Looked up once; without an EditorUIManager or its label, both handlers do nothing.
            _editorUiManager = FindObjectOfType<EditorUIManager>();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (_editorUiManager && _editorUiManager.FullNameLabel)
            {
                _editorUiManager.FullNameLabel.Show(Text);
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
