/*
 * Base window that is shown and hidden by toggling its GameObject. While it is active, Escape
 * hides it, and InitWindow starts it hidden.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor.UI
{
    public class UiWindow : MonoBehaviour
    {
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                HideWindow();
            }
        }

        protected virtual void InitWindow()
        {
            HideWindow();
        }

        protected virtual void ShowWindow()
        {
            gameObject.SetActive(true);
        }

        public virtual void HideWindow()
        {
            gameObject.SetActive(false);
        }

        public void SetOnTop()
        {
            // Moving to the last sibling draws the window above its UI siblings.
            gameObject.transform.SetAsLastSibling();
        }
    }
}
