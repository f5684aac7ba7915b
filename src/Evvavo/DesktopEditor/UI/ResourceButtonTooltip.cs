/*
 * Shows the full name of the ResourceToggleButton on the same object in the editor's shared label
 * while the pointer is over it, and switches the cursor to the pointer shape. Leaving or disabling
 * hides the label and resets the cursor, so the label does not stay up when the button disappears
 * under the pointer.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Evvavo.Core;
using Evvavo.Data.ServerData;
using Evvavo.WWW;

namespace Evvavo.DesktopEditor.UI
{
    public class ResourceButtonTooltip : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        private ResourceToggleButton _resourceToggleButton;
        private EditorUIManager _editorUiManager;
        
        
        private void Awake()
        {
            _resourceToggleButton = transform.GetComponent<ResourceToggleButton>();
            // This takes the first EditorUIManager in the scene; if either lookup fails, enter and
            // exit do nothing.
            _editorUiManager = FindObjectOfType<EditorUIManager>();
        }
        
        public void OnPointerEnter(PointerEventData eventData)
        {
            if (_resourceToggleButton && _editorUiManager)
            {
                _editorUiManager.FullNameLabel.Show(_resourceToggleButton.Text.text);
                CursorChanger.AddCursorOverriding(CursorChanger.Instance.Pointer, false);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            HideTooltip();
        }

        private void OnDisable()
        {
            HideTooltip();
        }

        private void HideTooltip()
        {
            if (_resourceToggleButton && _editorUiManager)
            {
                _editorUiManager.FullNameLabel.Hide();
                CursorChanger.ClearAndUpdateCursor();
            }
        }
    }
}
