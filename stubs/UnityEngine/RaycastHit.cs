// Stand-in of Unity's RaycastHit: what a ray query hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        internal Collider m_Collider;

        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider => m_Collider;
        public Rigidbody rigidbody => m_Collider != null ? m_Collider.attachedRigidbody : null;

        /// <summary>The rigidbody's transform when the collider has one, else the collider's.</summary>
        public Transform transform
        {
            get
            {
                var body = rigidbody;
                return body != null ? body.transform : m_Collider != null ? m_Collider.transform : null;
            }
        }
    }
}
