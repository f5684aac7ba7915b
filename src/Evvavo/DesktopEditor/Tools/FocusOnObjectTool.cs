/*
 * Moves an editor camera so that a set of targets fills its view, animated by a coroutine over
 * FocusTime seconds. SmoothMoveToTarget merges the targets' bounds and then starts either the
 * perspective or the orthographic routine. Both routines compute a point backed off from the
 * bounds center along the camera's forward axis and ease toward it with SmoothDamp each frame. The
 * orthographic routine also eases orthographicSize toward a size scaled from the largest side of
 * the bounds.
 */
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;


namespace Evvavo.DesktopEditor.Tools
{
    public class FocusOnObjectTool : CameraTool
    {
        [SerializeField]
        private bool ConsiderRendersBounds = true;
        
        [SerializeField]
        private bool ConsiderCollidersBounds = true;

        [SerializeField]
        private float MinFocusOffset = 0.1f;

        [SerializeField]
        private float OrthoSizeFactor = 1.41f;

        [SerializeField]
        private float FocusTime = 0.45f;

        private const float FocusSmoothDivideMagicNumber = 5f;

        public void SmoothMoveToTarget(IEnumerable<Transform> targets, Camera camera, MonoBehaviour coroutineStarter, ref Coroutine coroutine)
        {
            // Unity's bool conversion drops null and destroyed transforms before the bounds are
            // built.
            IEnumerable<Transform> filteredTransforms = targets.Where(t => t);
            Bounds bounds = BoundsUtils.GetBounds(filteredTransforms.ToArray(), ConsiderRendersBounds, ConsiderCollidersBounds);
            IEnumerator enumerator = camera.orthographic ? SmoothOrthographicCameraMove(bounds, camera) : SmoothCameraMove(bounds, camera);
            // The started coroutine is written to the caller's reference, and the method does not
            // stop any coroutine already stored there.
            coroutine = coroutineStarter.StartCoroutine(enumerator);
        }

        private Vector3 CalculateFocusPosition(Bounds bounds, Camera camera, float targetMaxSize)
        {
            Transform cameraTransform = camera.transform;

		    // Roll is zeroed on the camera itself before forward is read, so this calculation also
		    // changes the camera's rotation immediately.
		    Vector3 cameraEulerAngles = cameraTransform.eulerAngles;
            cameraEulerAngles.z = 0f;
            cameraTransform.eulerAngles = cameraEulerAngles;

            // The distance at which the size fills the vertical field of view. Example: size 2,
            // fov 60, near 0.3 gives 2/(2*tan 30°)+0.3+0.1 ≈ 2.13 back from the center.
            float focusOffset = targetMaxSize / (2f * Mathf.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad)) + camera.nearClipPlane + MinFocusOffset;
            Vector3 cameraForward = cameraTransform.forward;
            Vector3 targetPosition = bounds.center - cameraForward * focusOffset;
            
            return targetPosition;
        }

        private IEnumerator SmoothCameraMove(Bounds bounds, Camera camera)
        {
            Transform cameraTransform = camera.transform;

            /// Calculating focus position
            float targetMaxSize = Mathf.Max(bounds.size.x, bounds.size.y, bounds.size.z);
            Vector3 targetPosition = CalculateFocusPosition(bounds, camera, targetMaxSize);
            
            /// Main movement cycle
            float endFocusTime = Time.time + FocusTime;
            // With FocusTime 0.45, the damping time is 0.45 / 5 = 0.09 seconds.
            float smoothTime = FocusTime / FocusSmoothDivideMagicNumber;
            // Starting the velocity at the whole displacement gives the first frame a push toward
            // the target. The loop ends on time without snapping, so the camera stays wherever
            // damping left it.
            Vector3 positionVelocity = targetPosition - cameraTransform.position;
            while (Time.time <= endFocusTime)
            {
                cameraTransform.position = Vector3.SmoothDamp(cameraTransform.position,
                    targetPosition, ref positionVelocity, smoothTime);
                yield return null;
            }
        }
        
        private IEnumerator SmoothOrthographicCameraMove(Bounds bounds, Camera camera)
        {
            Transform cameraTransform = camera.transform;

            /// Calculating focus position
            float targetMaxSize = Mathf.Max(bounds.size.x, bounds.size.y, bounds.size.z);
            // The offset is still computed from fieldOfView, even though this camera is
            // orthographic.
            Vector3 targetPosition = CalculateFocusPosition(bounds, camera, targetMaxSize);

            Vector3 positionVelocity = targetPosition - cameraTransform.position;

            float orthoVelocity = 0;
            float near = camera.nearClipPlane * OrthoSizeFactor;
            float far = camera.farClipPlane * OrthoSizeFactor;
            // Example: a largest side of 2 with factor 1.41, near 0.3 and far 1000 gives 2.82,
            // which lies inside the range 0.423 to 1410.
            float scaledTargetOrthoSize = Mathf.Clamp(targetMaxSize * OrthoSizeFactor, near, far);
            
            /// Main movement cycle
            float endFocusTime = Time.time + FocusTime;
            float smoothTime = FocusTime / FocusSmoothDivideMagicNumber;
            while (Time.time < endFocusTime)
            {
                cameraTransform.position = Vector3.SmoothDamp(cameraTransform.position,
                    targetPosition, ref positionVelocity, smoothTime);

                camera.orthographicSize = Mathf.SmoothDamp(camera.orthographicSize, scaledTargetOrthoSize, ref orthoVelocity,
                        smoothTime);

                yield return null;
            }
        }
    }
}
