// Stand-in of Unity's Camera: projection settings with real pinhole math (nothing is rendered).
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public enum StereoscopicEye
        {
            Left,
            Right
        }

        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.CompareTag("MainCamera"));

        public float fieldOfView { get; set; } = 60f;

        public bool orthographic { get; set; }

        public float orthographicSize { get; set; } = 5f;

        public float nearClipPlane { get; set; } = 0.3f;

        public float farClipPlane { get; set; } = 1000f;

        /// <summary>
        /// Fixed false here; Unity reports true when the camera renders in stereo.
        /// </summary>
        public bool stereoEnabled => false;

        /// <summary>
        /// Always the full screen; Unity's pixelWidth follows the camera's viewport rect.
        /// </summary>
        public int pixelWidth => Screen.width;

        public int pixelHeight => Screen.height;

        public float aspect => (float)pixelWidth / pixelHeight;

        public Matrix4x4 projectionMatrix
        {
            get
            {
                var m = new Matrix4x4();
                float n = nearClipPlane, f = farClipPlane;
                if (orthographic)
                {
                    m.m00 = 1f / (orthographicSize * aspect);
                    m.m11 = 1f / orthographicSize;
                    m.m22 = -2f / (f - n);
                    m.m23 = -(f + n) / (f - n);
                    m.m33 = 1f;
                }
                else
                {
                    float cot = 1f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
                    m.m00 = cot / aspect;
                    m.m11 = cot;
                    m.m22 = -(f + n) / (f - n);
                    m.m23 = -2f * f * n / (f - n);
                    m.m32 = -1f;
                }

                return m;
            }
        }

        /// <summary>
        /// The eye is ignored and the mono projection returned; Unity gives each eye its own
        /// matrix.
        /// </summary>
        public Matrix4x4 GetStereoProjectionMatrix(StereoscopicEye eye) => projectionMatrix;

        /// <summary>The ray from the near plane through a screen pixel (origin bottom-left).</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float x = 2f * pos.x / pixelWidth - 1f, y = 2f * pos.y / pixelHeight - 1f;
            Transform t = transform;
            if (orthographic)
            {
                Vector3 local = new Vector3(x * orthographicSize * aspect, y * orthographicSize, nearClipPlane);
                return new Ray(t.position + t.rotation * local, t.forward);
            }

            float tan = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            Vector3 direction = t.rotation * new Vector3(x * tan * aspect, y * tan, 1f);
            return new Ray(t.position + direction * nearClipPlane, direction.normalized);
        }
    }
}
