/*
 * Pans a camera within its own view plane, driven by two input axes.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor.Tools
{
    [CreateAssetMenu(menuName = "Desktop Editor/Tools/Hand Tool")]
    public class HandTool : CameraTool
    {
        [SerializeField]
        private float SpeedX = 25f;

        [SerializeField]
        private float SpeedY = 25f;

        public void Execute(float xAxis, float yAxis, Camera camera)
        {
            if (!camera)
            {
                return;
            }

            var cameraTransform = camera.transform;
            // The x axis is negated, so the camera moves against the axis direction.
            // unscaledDeltaTime keeps panning working even when timeScale is 0. Example: xAxis 1,
            // speed 25 and a 0.02 s frame give 0.5 units.
            Vector3 xPosition = -cameraTransform.right * xAxis * SpeedX * Time.unscaledDeltaTime;
            Vector3 yPosition = cameraTransform.up * yAxis * SpeedY * Time.unscaledDeltaTime;
            cameraTransform.position += (xPosition + yPosition);
        }
    }
}
