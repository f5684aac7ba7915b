using System;
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// Tells the library panels to load their lists again.
    /// </summary>
    public class EditorLibraryManager : MonoBehaviour
    {
        public event Action LibraryRefresh;

        public void OnLibraryRefresh() => LibraryRefresh?.Invoke();
    }
}
