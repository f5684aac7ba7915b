// Stand-in of Unity's CapsuleCollider: a capsule along a local axis (0 = X, 1 = Y, 2 = Z).
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        [SerializeField] private Vector3 m_Center;
        [SerializeField] private float m_Radius = 0.5f;
        [SerializeField] private float m_Height = 2f;
        [SerializeField] private int m_Direction = 1;

        public Vector3 center { get => m_Center; set => m_Center = value; }
        public float radius { get => m_Radius; set => m_Radius = value; }
        public float height { get => m_Height; set => m_Height = value; }
        public int direction { get => m_Direction; set => m_Direction = value; }

        /// <summary>The world segment of the sphere centres and the world radius (scaled by the two cross axes).</summary>
        private void Shape(out Vector3 a, out Vector3 b, out float r)
        {
            var s = transform.lossyScale;
            float along = Mathf.Abs(s[m_Direction]), cross = 0f;
            for (var i = 0; i < 3; i++)
                if (i != m_Direction) cross = Mathf.Max(cross, Mathf.Abs(s[i]));
            r = m_Radius * cross;
            var half = Mathf.Max(0f, m_Height * along / 2f - r);
            var axis = Vector3.zero;
            axis[m_Direction] = 1f;
            var c = transform.TransformPoint(m_Center);
            var dir = transform.TransformDirection(axis);
            a = c - dir * half;
            b = c + dir * half;
        }

        internal override Bounds WorldBounds()
        {
            Shape(out var a, out var b, out var r);
            return RoundBounds(a, b, r);
        }

        internal override Vector3 ClosestPointOnShape(Vector3 position)
        {
            Shape(out var a, out var b, out var r);
            return RoundClosestPoint(a, b, r, position);
        }

        internal override bool RaycastShape(Ray ray, float maxDistance, ref RaycastHit hit)
        {
            Shape(out var a, out var b, out var r);
            return RoundRaycast(a, b, r, ray, maxDistance, ref hit);
        }
    }
}
