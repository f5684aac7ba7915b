using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Evvavo.DesktopEditor.Tools
{
    /// <summary>
    /// Turns the camera by the pointer's movement: in place, or around the centre of the given
    /// objects. Pitch stays within ±89°.
    /// </summary>
    [CreateAssetMenu(menuName = "Desktop Editor/Tools/Rotate Tool")]
    public class RotateTool : CameraTool
    {
        [SerializeField]
        private float SpeedX = 0.2f;

        [SerializeField]
        private float SpeedY = 0.2f;

        private const float MaxPitch = 89f;

        public void Execute(float xAxis, float yAxis, Camera camera, IEnumerable<Transform> orbitTargets)
        {
            if (!camera)
            {
                return;
            }

            Transform cameraTransform = camera.transform;
            Vector3 angles = cameraTransform.eulerAngles;
            float pitch = angles.x > 180 ? angles.x - 360 : angles.x;
            float newPitch = Mathf.Clamp(pitch - yAxis * SpeedY, -MaxPitch, MaxPitch);
            Quaternion newRotation = Quaternion.Euler(newPitch, angles.y + xAxis * SpeedX, 0);

            Transform[] targets = orbitTargets?.Where(x => x).ToArray();
            if (targets != null && targets.Length > 0)
            {
                // The camera keeps its distance and its view of the centre while it turns.
                Vector3 pivot = BoundsUtils.GetBounds(targets, true, true).center;
                Vector3 offset = Quaternion.Inverse(cameraTransform.rotation) * (cameraTransform.position - pivot);
                cameraTransform.position = pivot + newRotation * offset;
            }

            cameraTransform.rotation = newRotation;
        }
    }
}
