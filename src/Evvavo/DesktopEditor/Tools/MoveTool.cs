/*
 * Execute sets the velocity from the keys and moves the camera by it. InerialMovement, run on
 * frames without Execute, shrinks that velocity toward zero and keeps moving the camera. Both use
 * unscaled time, so the time scale has no effect, and ResetValues clears the velocity.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor.Tools
{
    /// <summary>
    /// Flies the camera with W, A, S, D (forward, left, back, right) and Q, E (down, up), faster
    /// with Shift; after the keys are let go the camera glides to a stop.
    /// </summary>
    [CreateAssetMenu(menuName = "Desktop Editor/Tools/Move Tool")]
    public class MoveTool : CameraTool
    {
        [SerializeField]
        private float Speed = 5f;

        [SerializeField]
        private float FastSpeedFactor = 3f;

        [SerializeField]
        private float Damping = 8f;

        private Vector3 _velocity;

        public override void ResetValues()
        {
            _velocity = Vector3.zero;
        }

        public void Execute(Camera camera)
        {
            if (!camera)
            {
                return;
            }

            Transform cameraTransform = camera.transform;
            Vector3 direction = Axis(KeyCode.W, KeyCode.S) * cameraTransform.forward
                                + Axis(KeyCode.D, KeyCode.A) * cameraTransform.right
                                + Axis(KeyCode.E, KeyCode.Q) * cameraTransform.up;
            bool fast = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
            // Normalized so that diagonals are not faster: W+D gives speed 5, or 15 with Shift.
            // With no key held the velocity becomes zero at once, so a glide only comes through
            // InerialMovement.
            _velocity = direction.normalized * (fast ? Speed * FastSpeedFactor : Speed);
            cameraTransform.position += _velocity * Time.unscaledDeltaTime;
        }

        public void InerialMovement(Camera camera)
        {
            if (!camera || _velocity == Vector3.zero)
            {
                return;
            }

            // At 60 fps, 8/60 ≈ 0.13, so the velocity drops by about 13% each frame. Below 0.01 it
            // is set to zero, so the early return ends the glide.
            _velocity = Vector3.Lerp(_velocity, Vector3.zero, Damping * Time.unscaledDeltaTime);
            if (_velocity.magnitude < 0.01f)
            {
                _velocity = Vector3.zero;
            }

            camera.transform.position += _velocity * Time.unscaledDeltaTime;
        }

        /// <summary>
        /// Gives 1, -1, or 0 when both keys or neither are held.
        /// </summary>
        private static float Axis(KeyCode positive, KeyCode negative) => (Input.GetKey(positive) ? 1 : 0) - (Input.GetKey(negative) ? 1 : 0);
    }
}
