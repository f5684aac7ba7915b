/*
 * A second camera that, in VR mode, renders from a lagged copy of the headset pose. LateUpdate
 * moves a lazily created anchor toward the VR camera's local pose at a rate based on unscaled
 * time. OnPreCull then copies the anchor's world pose onto this camera just before it culls. The
 * camera is enabled only while activated and in VR. The activation flag and field of view persist
 * in PlayerPrefs, with field of view stored as a 0..1 fraction of the 50..110 range.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    [RequireComponent(typeof(Camera))]
    public class SmoothCamera : MonoBehaviour
    {
        public const float MinFovAngle = 50.0f;
        public const float MaxFovAngle = 110.0f;
        
        [SerializeField]
        private float Speed = 4.0f;
        private Camera _camera;
        private bool _activated;
        /// <summary>
        /// The field of view used while activated; when deactivated the camera uses 60.
        /// </summary>
        private float _fieldOfView = 60.0f; // standart editor fov

        private Transform _smoothCameraAnchor;

        public bool Activated
        {
            get => _activated;
            set
            {
                SetActivityWithoutNotify(value);
                PlayerPrefs.SetInt("SmoothCameraEnabled", value ? 1 : 0);
            }
        }
        
        public float FieldOfView
        {
            get => _fieldOfView;
            set
            {
                SetFieldOfViewWithoutNotify(value);
                // Stored as a fraction of the range: 80 gives (80 - 50) / 60 = 0.5, and loading
                // lerps 0.5 back to 80.
                PlayerPrefs.SetFloat("SmoothCameraFieldOfViewScale", Mathf.InverseLerp(MinFovAngle, MaxFovAngle, value));
            }
        }
        
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
            _camera = GetComponent<Camera>();
            ProjectData.PlatformModeChanged += OnPlatformModeChanged;
            
            LoadSavedData();
        }

        private void LoadSavedData()
        {
            // A missing key means the feature is off.
            SetActivityWithoutNotify(PlayerPrefs.HasKey("SmoothCameraEnabled") && PlayerPrefs.GetInt("SmoothCameraEnabled") == 1);
            
            // Activity is loaded first, so setting the field of view sees the restored Activated
            // flag.
            if(PlayerPrefs.HasKey("SmoothCameraFieldOfViewScale"))
            {
                SetFieldOfViewWithoutNotify(Mathf.Lerp(MinFovAngle, MaxFovAngle, PlayerPrefs.GetFloat("SmoothCameraFieldOfViewScale")));
            }
        }
        
        private void SetFieldOfViewWithoutNotify(float fov)
        {
            // The value reaches the camera only while activated; otherwise it is kept until
            // activation.
            _camera.fieldOfView = Activated ? fov : 60.0f; // standart editor fov
            _fieldOfView = fov;
        }
        private void SetActivityWithoutNotify(bool active)
        {
            _camera.fieldOfView = active ? FieldOfView : 60.0f; // standart editor fov
            _activated = active;
            _camera.enabled = _activated && ProjectData.PlatformMode == PlatformMode.VR;
        }

        private void LateUpdate()
        {
            if (ProjectData.PlatformMode != PlatformMode.VR || !CameraManager.VrCamera)
            {
                return;
            }

            Transform vrCamTransform = CameraManager.VrCamera.transform;
            if (!_smoothCameraAnchor)
            {
                // The anchor shares the VR camera's parent, so its local pose is directly
                // comparable to the headset's.
                _smoothCameraAnchor = new GameObject("SmoothCameraAnchor").transform;
                _smoothCameraAnchor.parent = vrCamTransform.parent;
                _smoothCameraAnchor.localPosition = vrCamTransform.localPosition;
                _smoothCameraAnchor.localRotation = vrCamTransform.localRotation;
            }

            // Maps the fade alpha to a blend weight: 0.25 gives 0.5, halfway between the smoothed
            // and live pose, and 0.5 or more gives the live pose with no lag.
            float scale = Mathf.Clamp01(2.0f * UIFadeInOutController.Instance.Alpha);

            Vector3 localPosition = vrCamTransform.localPosition;
            Quaternion localRotation = vrCamTransform.localRotation;
            
            // Each frame closes a fraction Speed * dt of the gap: at speed 4 and 90 fps that is
            // about 4.4 percent. Lerp clamps t to 1 when the frame is long.
            Vector3 lerpedPosition = Vector3.Lerp(_smoothCameraAnchor.localPosition, localPosition, Speed * Time.unscaledDeltaTime);
            Quaternion lerpedRotation = Quaternion.Lerp(_smoothCameraAnchor.localRotation, localRotation, Speed * Time.unscaledDeltaTime);
            
            // When not activated, the anchor tracks the headset exactly.
            _smoothCameraAnchor.localPosition = Activated
                ? Vector3.Lerp(lerpedPosition, localPosition, scale)
                : localPosition;
            
            _smoothCameraAnchor.localRotation = Activated
                ? Quaternion.Lerp(lerpedRotation, localRotation, scale)
                : localRotation;
            
            // Clip planes are copied so this camera culls at the same depths as the VR camera.
            _camera.nearClipPlane = CameraManager.VrCamera.nearClipPlane;
            _camera.farClipPlane  = CameraManager.VrCamera.farClipPlane;
        }

        private void OnPreCull()
        {
            if (!_smoothCameraAnchor)
            {
                return;
            }

            // OnPreCull runs after LateUpdate, so the pose set there is used for this frame's
            // render.
            transform.position = _smoothCameraAnchor.position;
            transform.rotation = _smoothCameraAnchor.rotation;
        }

        private void OnPlatformModeChanged(PlatformMode newPlatformMode)
        {
            // Only enablement is recomputed; Activated itself is unchanged.
            _camera.enabled = Activated && newPlatformMode == PlatformMode.VR;
        }

        private void OnDestroy()
        {
            ProjectData.PlatformModeChanged -= OnPlatformModeChanged;
        }
    }
}
