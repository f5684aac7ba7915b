/*
 * Button handler that asks EditorLibraryManager to refresh the library, then hides this
 * notification.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    public class LibraryRefreshNotification : MonoBehaviour
    {
        [SerializeField]
        private EditorLibraryManager _editorLibraryManager;

        public void RefreshLibrary()
        {
            _editorLibraryManager.OnLibraryRefresh();
            gameObject.SetActive(false);
        }
    }
}
