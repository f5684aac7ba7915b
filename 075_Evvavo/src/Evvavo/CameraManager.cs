using UnityEngine;

namespace Evvavo
{
    /// <summary>
    /// The camera the player looks through: the one the player's rig set, else the scene's main camera.
    /// </summary>
    public static class CameraManager
    {
        private static Camera _currentCamera;

        public static Camera CurrentCamera
        {
            get => _currentCamera ? _currentCamera : Camera.main;
            set => _currentCamera = value;
        }
    }
}
