/*
 * Places a panel at a fixed depth in front of a camera and pushes it toward a frustum edge picked
 * by its horizontal and vertical alignment. SnapPivot gets offsets from the camera's vertical
 * field of view and aspect, writes them to the local position, and under stereo rendering also
 * turns the panel. The panel's scaled size, read from the serialized RectTransform, pulls it back
 * inside the edge.
 */
using UnityEngine;

namespace Evvavo.Types.FPSCounter_696b874cfb4c49a5a21cede04ada330c
{
    public class PanelPivot : MonoBehaviour
    {
        [Header("Components")]
        [SerializeField]
        private RectTransform _interactiveCanvasRect;
        
        [Header("Settings")]
        [SerializeField] 
        private HorizontalAlignment _horizontalAlignment;
        [SerializeField]
        private VerticalAlignment _verticalAlignment;
        [field: SerializeField] 
        public float DistanceToPlayer { get; set; } = 3;
        [field: SerializeField] 
        public float OffsetX { get; set; } = 0;
        [field: SerializeField]
        public float OffsetY { get; set; } = 0;

        public HorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => _horizontalAlignment = value;
        }
        
        public VerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => _verticalAlignment = value;
        }
        
        /// <summary>
        /// Needs _interactiveCanvasRect assigned. Nothing is cached, so each call recomputes from
        /// the current settings and camera.
        /// </summary>
        public void SnapPivot(Camera playerCamera)
        {
            var (offsetX, offsetY) = GetOffsets(playerCamera);
            transform.localPosition = new Vector3(offsetX, offsetY, DistanceToPlayer);
            
            if (playerCamera.stereoEnabled)
            {
                RotateToPlayer();
            }
        }

        private (float, float) GetOffsets(Camera playerCamera)
        {
            var xCorrection = GetXCorrection();
            var yCorrection = GetYCorrection();

            var distanceToPlayer = DistanceToPlayer;
            var fov = GetFov(playerCamera);
            var halfOfFov = fov / 2;
            // This is half the visible height at the panel's depth. GetFov returns radians, which
            // Mathf.Tan expects. For a 60° field of view at distance 3: tan(30°) ≈ 0.577, so the
            // half-height is about 1.73.
            var heightOfFrustum = Mathf.Tan(halfOfFov) * distanceToPlayer;
            var widthOfFrustum = heightOfFrustum * playerCamera.aspect;
            
            // Right and Left subtract half the panel width from the edge. OffsetX moves the panel
            // inward on both sides.
            var offsetX = _horizontalAlignment switch
            {
                HorizontalAlignment.Right => widthOfFrustum - xCorrection - OffsetX,
                HorizontalAlignment.Left => -widthOfFrustum + xCorrection + OffsetX,
                HorizontalAlignment.Center => OffsetX,
                _ => 0f
            };

            // Center and any other value fall to yCorrection + OffsetY. For Top under stereo, the
            // panel is lowered a further 0.3.
            var offsetY = _verticalAlignment switch
            {
                VerticalAlignment.Top => heightOfFrustum - yCorrection - OffsetY - (playerCamera.stereoEnabled ? 0.3f : 0f),
                VerticalAlignment.Bottom => -heightOfFrustum + yCorrection + OffsetY,
                _ => yCorrection + OffsetY
            };

            return (offsetX, offsetY);
        }

        private float GetXCorrection()
        {
            var width = _interactiveCanvasRect.rect.width * _interactiveCanvasRect.localScale.x;
            return width / 2f;
        }

        /// <summary>
        /// Top gives 0, Center half and Bottom the full scaled height. For example, height 200 at
        /// scale 0.005 gives a correction of 1 for Bottom.
        /// </summary>
        private float GetYCorrection()
        {
            var height = _interactiveCanvasRect.rect.height * _interactiveCanvasRect.localScale.y;
            return _verticalAlignment switch
            {
                VerticalAlignment.Top => 0f,
                VerticalAlignment.Center => height / 2f,
                VerticalAlignment.Bottom => height,
                _ => 0f
            };
        }

        /// <summary>
        /// Center/Center clears the rotation. Otherwise the local forward axis points from the
        /// parent's origin through the panel, so an edge panel is angled toward the center.
        /// </summary>
        private void RotateToPlayer()
        {
            if (_horizontalAlignment == HorizontalAlignment.Center && _verticalAlignment == VerticalAlignment.Center)
            {
                transform.localRotation = Quaternion.identity;
            }
            else
            {
                var normalizedDirection = transform.localPosition.normalized;
                var lookRotation = Quaternion.LookRotation(normalizedDirection);
                transform.localRotation = lookRotation;
            }
        }

        /// <summary>
        /// projection[1,1] is 1/tan(half fov), so Atan(1/m) × 2 recovers the vertical fov. For m =
        /// 1.732 that gives 60°. Under stereo, m is doubled first: 3.464 gives about 32°.
        /// </summary>
        private float GetFov(Camera playerCamera)
        {
            var projection = playerCamera.projectionMatrix;

            if (playerCamera.stereoEnabled)
            {
                projection = _horizontalAlignment switch
                {
                    HorizontalAlignment.Left => playerCamera.GetStereoProjectionMatrix(Camera.StereoscopicEye.Left),
                    HorizontalAlignment.Right => playerCamera.GetStereoProjectionMatrix(Camera.StereoscopicEye.Right),
                    _ => projection
                };
            }
            
            var halfFovTan = projection[1, 1];

            if (playerCamera.stereoEnabled)
            {
                halfFovTan *= 2f;
            }
            
            var fov = Mathf.Atan(1f / halfFovTan) * 2f;

            return fov;
        }
    }
}
