/*
 * Lets Space, Return or keypad Enter press the selected UI button. The target is the EventSystem's
 * selection, or else NavigationController's last Tab-selected element; a button carrying an
 * InspectorToggleButton is only reselected, not clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Evvavo.DesktopEditor.UI;

namespace Evvavo.DesktopEditor
{
    public class ButtonNavigationController : MonoBehaviour
    {

        private void Update()
        {
            if (!Input.GetKeyDown(KeyCode.Space) &&
                !Input.GetKeyDown(KeyCode.Return) &&
                !Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                return;
            }
            
            if (!EventSystem.current)
            {
                return;
            }

            GameObject currentSelectedGameObject = EventSystem.current.currentSelectedGameObject;

            // With nothing selected, the last element reached by Tab stands in as the target.
            if (!currentSelectedGameObject)
            {
                if (NavigationController.Instance && NavigationController.Instance.LastSelectable)
                {
                    currentSelectedGameObject = NavigationController.Instance.LastSelectable.gameObject;
                }
                else
                {
                    return;
                }
            }

            Button button = currentSelectedGameObject.GetComponent<Button>();
            InspectorToggleButton inspectorToggleButton = currentSelectedGameObject.GetComponent<InspectorToggleButton>();

            if (!button)
            {
                return;
            }
            
            if (!inspectorToggleButton)
            {
                button.onClick?.Invoke();
            }
            
            if (!button)
            {
                return;
            }
            
            // Selecting after the click puts the button back into the EventSystem selection, so
            // the next key press finds it directly.
            button.Select();
        }
    }
}
