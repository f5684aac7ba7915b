// Stand-in of Unity's Rigidbody: a body that Physics.Step moves by gravity, forces and velocity.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        [SerializeField] private float m_Mass = 1f;
        [SerializeField] private float m_Drag;
        [SerializeField] private float m_AngularDrag = 0.05f;
        [SerializeField] private bool m_UseGravity = true;
        [SerializeField] private bool m_IsKinematic;
        [SerializeField] private RigidbodyConstraints m_Constraints;
        [SerializeField] private bool m_DetectCollisions = true;
        private Vector3 m_Acceleration;

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get => m_Mass; set => m_Mass = Mathf.Max(1E-07f, value); }
        public float drag { get => m_Drag; set => m_Drag = value; }
        public float angularDrag { get => m_AngularDrag; set => m_AngularDrag = value; }
        public bool useGravity { get => m_UseGravity; set => m_UseGravity = value; }
        public bool isKinematic { get => m_IsKinematic; set => m_IsKinematic = value; }
        public bool detectCollisions { get => m_DetectCollisions; set => m_DetectCollisions = value; }
        public RigidbodyConstraints constraints { get => m_Constraints; set => m_Constraints = value; }

        public bool freezeRotation
        {
            get => (m_Constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
            set => m_Constraints = value ? m_Constraints | RigidbodyConstraints.FreezeRotation : m_Constraints & ~RigidbodyConstraints.FreezeRotation;
        }

        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        /// <summary>
        /// These two set the transform at once, whereas Unity carries the move out during the next
        /// physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
        public void MoveRotation(Quaternion rot) => transform.rotation = rot;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (m_IsKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: m_Acceleration += force / m_Mass; break;
                case ForceMode.Acceleration: m_Acceleration += force; break;
                case ForceMode.Impulse: velocity += force / m_Mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }

        /// <summary>
        /// Pushes away from the explosion with a force that falls off linearly to zero at the radius
        /// (measured to the nearest point of the body's colliders); upwardsModifier lowers the
        /// explosion's centre for the direction, as in Unity.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            var target = position;
            var nearest = float.MaxValue;
            foreach (var c in GetComponentsInChildren<Collider>())
            {
                if (c.attachedRigidbody != this) continue;
                var p = c.ClosestPoint(explosionPosition);
                var d = (p - explosionPosition).sqrMagnitude;
                if (d < nearest)
                {
                    nearest = d;
                    target = p;
                }
            }
            var distance = Vector3.Distance(target, explosionPosition);
            if (explosionRadius > 0f && distance > explosionRadius) return;
            var origin = explosionPosition - Vector3.up * upwardsModifier;
            var dir = (position - origin).normalized;
            var scale = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
            AddForce(dir * (explosionForce * scale), mode);
        }

        /// <summary>One Euler step: gravity and forces, drag, constraints, then the move.</summary>
        internal void Integrate(float dt, Vector3 gravity)
        {
            var acceleration = m_Acceleration;
            m_Acceleration = Vector3.zero;
            if (m_IsKinematic) return;
            var v = velocity + (m_UseGravity ? gravity + acceleration : acceleration) * dt;
            v *= Mathf.Clamp01(1f - m_Drag * dt);
            if ((m_Constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
            if ((m_Constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
            if ((m_Constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
            velocity = v;
            var w = angularVelocity * Mathf.Clamp01(1f - m_AngularDrag * dt);
            if ((m_Constraints & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0f;
            if ((m_Constraints & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0f;
            if ((m_Constraints & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0f;
            angularVelocity = w;
            if (v != Vector3.zero) transform.position += v * dt;
            if (w.sqrMagnitude > 0f) transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * transform.rotation;
        }
    }
}
