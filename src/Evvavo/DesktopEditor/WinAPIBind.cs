/*
 * Renames the application window through user32. It finds the window by the last title it set,
 * starting from DefaultAppName, applies the new text and stores it. Setting the same title again
 * does nothing. Because the lookup is by title, the stored name must match the real window title.
 */
using System.Runtime.InteropServices;
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    public static class WinAPIBind
    {
        public const string DefaultAppName = "EvvavoClient";
        
        private static string _currentName = DefaultAppName;

        /// <summary>The window's title now.</summary>
        public static string ApplicationWindowName => _currentName;
        
        [DllImport("user32.dll")]
        public static extern bool SetWindowText(System.IntPtr hwnd, string lpString);
        [DllImport("user32.dll")]
        public static extern System.IntPtr FindWindow(string className, string windowName);

        public static void SetApplicationWindowName(string newTitle)
        {
            if (_currentName == newTitle)
            {
                return;
            }

            // A null class name makes FindWindow match on the window title alone.
            SetWindowText(FindWindow(null, _currentName), newTitle);
            _currentName = newTitle;
        }
    }
}
