using UnityEngine;

namespace DesktopEditor.Scripts.EditorUI
{
    /// <summary>
    /// Scales the editor's canvas for the screen's pixel density; the factor it set is shared.
    /// </summary>
    public class CanvasDPIScaler : MonoBehaviour
    {
        [SerializeField] private float _scaleFactor = 1f;

        public static float ScaleFactor { get; private set; } = 1f;

        private void Awake()
        {
            ScaleFactor = _scaleFactor;
        }
    }
}
