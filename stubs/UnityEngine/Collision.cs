// Stand-in of Unity's Collision: what OnCollisionEnter/Stay/Exit receive, seen from one side.
namespace UnityEngine
{
    public class Collision
    {
        private readonly ContactPoint[] m_Contacts;

        internal Collision(Collider other, Vector3 relativeVelocity, Vector3 impulse, ContactPoint[] contacts)
        {
            collider = other;
            this.relativeVelocity = relativeVelocity;
            this.impulse = impulse;
            m_Contacts = contacts;
        }

        public Collider collider { get; }
        public Rigidbody rigidbody => collider.attachedRigidbody;

        /// <summary>The rigidbody's object when the other collider has one, else the collider's.</summary>
        public Transform transform => rigidbody != null ? rigidbody.transform : collider.transform;

        public GameObject gameObject => transform.gameObject;
        public Vector3 relativeVelocity { get; }
        public Vector3 impulse { get; }
        public ContactPoint[] contacts => (ContactPoint[])m_Contacts.Clone();
        public int contactCount => m_Contacts.Length;
        public ContactPoint GetContact(int index) => m_Contacts[index];
    }
}
