/*
 * Zooms a camera from two input axes. Orthographic cameras change orthographicSize, and
 * perspective cameras move along their forward axis.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor.Tools
{
    [CreateAssetMenu(menuName = "Desktop Editor/Tools/Magnifier Tool")]
    public class MagnifierTool : CameraTool
    {
        [SerializeField]
        private float ZoomSpeed = 1f;

        [Space]
        [SerializeField]
        private float OrthoZoomSpeed = 1f;

        [SerializeField]
        private float OrthoSizeFactor = 1f;

        [SerializeField]
        private float OrthoSizeOffset = 0.1f;

        public void Execute(float xAxis, float yAxis, Camera camera)
        {
            if (!camera)
            {
                return;
            }

            // The axis with the larger magnitude wins, and ties go to yAxis. Example: x 0.2 and y
            // -0.5 picks -0.5.
            float axis = Mathf.Abs(xAxis) <= Mathf.Abs(yAxis) ? yAxis : xAxis;
            float zoomSpeed = camera.orthographic ? OrthoZoomSpeed : ZoomSpeed;
            float amount = axis * zoomSpeed * Time.unscaledDeltaTime;

            if (camera.orthographic)
            {
                // A positive amount shrinks the size, which zooms in. The result is clamped
                // between nearClipPlane plus OrthoSizeOffset and farClipPlane.
                float newSize = camera.orthographicSize - amount * OrthoSizeFactor;
                float min = camera.nearClipPlane + OrthoSizeOffset;
                float max = camera.farClipPlane;
                camera.orthographicSize = Mathf.Clamp(newSize, min, max);
            }
            else
            {
                Transform cameraTransform = camera.transform;
                // Perspective zoom moves the camera itself, so the field of view stays unchanged.
                cameraTransform.position +=  cameraTransform.forward * amount;
            }
        }
    }
}
