/*
 * Checks each frame for the Escape key and toggles the desktop escape menu. Nothing happens in the
 * launcher or in the desktop editor. Otherwise an open menu is hidden, and a closed menu is shown
 * only when the active scene's build index is -1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Evvavo.DesktopEditor;
using Evvavo.PlatformAdapter;

namespace Evvavo.Desktop
{
    /// <summary>
    /// Обработчик нажатия на клавишу "Escape (Esc)" на рабочем столе (Desktop).
    /// </summary>
    public class DesktopPopupController : MonoBehaviour
    {
        #region Inspector fields
        
        /// <summary>
        /// Found by a scene search in Awake when it is not assigned in the Inspector.
        /// </summary>
        [SerializeField] private EditorController _editorController;
        
        #endregion
        
        /// <summary>
        /// Looked up lazily by DisableTeleportPointer on its first call, and reused after that.
        /// </summary>
        private TeleportPointer _teleportPointer;

        private void Awake()
        {
            if (!_editorController)
            {
                _editorController = FindObjectOfType<EditorController>();
            }
        }

        private void Update()
        {
            if (EditorController.IsLauncher || !Input.GetKeyDown(KeyCode.Escape))
            {
                return;
            }
            
            if (ProjectData.IsDesktopEditor)
            {
                return;
            }
            
            // Hiding takes priority: when the menu is open, Escape only closes it and returns
            // before the scene check.
            if (DesktopEscapeMenu.IsActive)
            {
                DesktopEscapeMenu.Hide();
                return;
            }

            // Unity reports build index -1 for a scene that is not in the build settings list,
            // such as one loaded from an asset bundle. In scenes that are in the list, Escape does
            // not open the menu.
            if (SceneManager.GetActiveScene().buildIndex == -1)
            {
                ShowPopup();
            }
        }

        private void ShowPopup()
        {
            try
            {
                DesktopEscapeMenu.Show();
            }
            catch (System.Exception e)
            {
                // A failure to open the menu is logged with its stack trace instead of being
                // thrown, so Update keeps running on later frames.
                Debug.LogError("ShowPopup " + e.Message + " " + e.StackTrace);
            }
        }

        private static void QuitApplication()
        {
            Application.Quit();
        }

        private void DisableTeleportPointer()
        {
            if (!_teleportPointer)
            {
                _teleportPointer = FindObjectOfType<TeleportPointer>();
            }
            
            if (_teleportPointer)
            {
                _teleportPointer.Toggle(false);
            }
        }
    }
}
