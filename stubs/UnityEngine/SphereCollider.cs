// Stand-in of Unity's SphereCollider: a sphere scaled by the largest axis of the transform's scale.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        [SerializeField] private Vector3 m_Center;
        [SerializeField] private float m_Radius = 0.5f;

        public Vector3 center { get => m_Center; set => m_Center = value; }
        public float radius { get => m_Radius; set => m_Radius = value; }

        private Vector3 WorldCenter => transform.TransformPoint(m_Center);

        private float WorldRadius
        {
            get
            {
                var s = transform.lossyScale;
                return m_Radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
            }
        }

        internal override Bounds WorldBounds() => RoundBounds(WorldCenter, WorldCenter, WorldRadius);
        internal override Vector3 ClosestPointOnShape(Vector3 position) => RoundClosestPoint(WorldCenter, WorldCenter, WorldRadius, position);
        internal override bool RaycastShape(Ray ray, float maxDistance, ref RaycastHit hit) =>
            RoundRaycast(WorldCenter, WorldCenter, WorldRadius, ray, maxDistance, ref hit);
    }
}
