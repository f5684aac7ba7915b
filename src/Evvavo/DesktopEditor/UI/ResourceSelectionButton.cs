/*
 * Forwards pointer clicks to the bound resource property field: Select opens its selection window
 * and Delete clears its value.
 */
using Evvavo.UI;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evvavo.DesktopEditor.UI
{
    public class ResourceSelectionButton : MonoBehaviour, IPointerClickHandler
    {
        public ResourcePropertyField BoundProperty;
        public ResourceButtonMode resourceButtonMode;

        public void OnPointerClick(PointerEventData eventData)
        {
            // Any other mode does nothing. BoundProperty must be assigned before a click in either
            // of the listed modes.
            switch (resourceButtonMode)
            {
                case ResourceButtonMode.Select:
                    BoundProperty.ShowSelectionWindow();
                    break;

                case ResourceButtonMode.Delete:
                    BoundProperty.DeleteValue();
                    break;
            }
        }
    }
}
