using UnityEngine;

namespace Evvavo
{
    /// <summary>
    /// The camera the player looks through: the one set for it, else the camera of the platform
    /// mode (the VR rig's, the desktop editor's), else the scene's main camera.
    /// </summary>
    public static class CameraManager
    {
        private static Camera _currentCamera;

        public static Camera DesktopEditorCamera { get; set; }
        public static Camera VrCamera { get; set; }

        public static Camera CurrentCamera
        {
            get => _currentCamera ? _currentCamera : ProjectData.PlatformMode == PlatformMode.VR && VrCamera ? VrCamera : DesktopEditorCamera ? DesktopEditorCamera : Camera.main;
            set => _currentCamera = value;
        }
    }
}
