// Stand-in of Unity's BoxCollider: a box given in the local space of its transform.
namespace UnityEngine
{
    /// <summary>
    /// Shape queries come from center and size here, not from Unity's physics engine.
    /// </summary>
    public class BoxCollider : Collider
    {
        [SerializeField] private Vector3 m_Center;
        [SerializeField] private Vector3 m_Size = Vector3.one;

        public Vector3 center { get => m_Center; set => m_Center = value; }
        public Vector3 size { get => m_Size; set => m_Size = value; }

        internal override Bounds WorldBounds() => BoxWorldBounds(m_Center, m_Size);
        internal override Vector3 ClosestPointOnShape(Vector3 position) => BoxClosestPoint(m_Center, m_Size, position);
        internal override bool RaycastShape(Ray ray, float maxDistance, ref RaycastHit hit) => BoxRaycast(m_Center, m_Size, ray, maxDistance, ref hit);
    }
}
