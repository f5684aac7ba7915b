using UnityEngine;

namespace Evvavo
{
    /// <summary>
    /// The camera the player looks through: the one the player's rig set, else the scene's main camera.
    /// </summary>
    public static class CameraManager
    {
        private static Camera _currentCamera;

        public static Camera DesktopEditorCamera { get; set; }
        public static Camera VrCamera { get; set; }

        /// <summary>
        /// In the desktop editor, its camera.
        /// </summary>
        public static Camera CurrentCamera
        {
            get => ProjectData.IsDesktopEditor && DesktopEditorCamera ? DesktopEditorCamera : _currentCamera ? _currentCamera : Camera.main;
            set => _currentCamera = value;
        }
    }
}
