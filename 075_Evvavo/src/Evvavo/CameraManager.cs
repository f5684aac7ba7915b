using UnityEngine;

namespace Evvavo
{
    /// <summary>
    /// The cameras of the platform's modes; the current one follows the platform mode.
    /// </summary>
    public static class CameraManager
    {
        public static Camera DesktopEditorCamera { get; set; }
        public static Camera VrCamera { get; set; }

        public static Camera CurrentCamera => ProjectData.PlatformMode == PlatformMode.VR && VrCamera ? VrCamera : DesktopEditorCamera ? DesktopEditorCamera : Camera.main;
    }
}
