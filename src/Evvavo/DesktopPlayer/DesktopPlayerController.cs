using UnityEngine;

namespace Evvavo.DesktopPlayer
{
    /// <summary>
    /// The desktop player's rig: the field of view of its camera.
    /// </summary>
    public class DesktopPlayerController : MonoBehaviour
    {
        public static DesktopPlayerController Instance { get; private set; }

        public Camera Camera;

        public float FieldOfView
        {
            get => Camera.fieldOfView;
            set => Camera.fieldOfView = value;
        }

        private void Awake() => Instance = this;
    }
}
