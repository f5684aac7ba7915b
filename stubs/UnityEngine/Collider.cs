// Stand-in of Unity's Collider: a shape on a GameObject that rays and the physics step test.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private bool m_IsTrigger;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public bool isTrigger { get => m_IsTrigger; set => m_IsTrigger = value; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        /// <summary>World-space axis-aligned box around the shape.</summary>
        public Bounds bounds => WorldBounds();

        /// <summary>The point of the shape nearest to <paramref name="position"/>; the position itself when inside.</summary>
        public Vector3 ClosestPoint(Vector3 position) => ClosestPointOnShape(position);

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            return RaycastShape(ray, maxDistance, ref hitInfo);
        }

        internal bool Active => this && enabled && gameObject.activeInHierarchy;
        internal abstract Bounds WorldBounds();
        internal abstract Vector3 ClosestPointOnShape(Vector3 position);
        internal abstract bool RaycastShape(Ray ray, float maxDistance, ref RaycastHit hit);

        // Box in the local space of the transform (boxes, capsule ends aside): exact under rotation and scale.

        internal Bounds BoxWorldBounds(Vector3 center, Vector3 size)
        {
            var m = transform.localToWorldMatrix;
            var c = m.MultiplyPoint3x4(center);
            var e = size * 0.5f;
            var ext = new Vector3(
                Mathf.Abs(m.m00 * e.x) + Mathf.Abs(m.m01 * e.y) + Mathf.Abs(m.m02 * e.z),
                Mathf.Abs(m.m10 * e.x) + Mathf.Abs(m.m11 * e.y) + Mathf.Abs(m.m12 * e.z),
                Mathf.Abs(m.m20 * e.x) + Mathf.Abs(m.m21 * e.y) + Mathf.Abs(m.m22 * e.z));
            return new Bounds(c, ext * 2f);
        }

        internal Vector3 BoxClosestPoint(Vector3 center, Vector3 size, Vector3 position)
        {
            var local = transform.worldToLocalMatrix.MultiplyPoint3x4(position);
            var box = new Bounds(center, size);
            return box.Contains(local) ? position : transform.localToWorldMatrix.MultiplyPoint3x4(box.ClosestPoint(local));
        }

        internal bool BoxRaycast(Vector3 center, Vector3 size, Ray ray, float maxDistance, ref RaycastHit hit)
        {
            var toLocal = transform.worldToLocalMatrix;
            var toWorld = transform.localToWorldMatrix;
            var box = new Bounds(center, size);
            var o = toLocal.MultiplyPoint3x4(ray.origin);
            var d = toLocal.MultiplyVector(ray.direction);
            // A ray that starts inside the shape does not hit it, as in Unity.
            if (box.Contains(o) || !box.IntersectRay(new Ray(o, d), out var t)) return false;
            var local = o + d.normalized * t;
            var point = toWorld.MultiplyPoint3x4(local);
            var distance = Vector3.Distance(ray.origin, point);
            if (distance > maxDistance) return false;
            // The face hit is the one the local point lies on, the axis of largest relative offset.
            var rel = local - box.center;
            int axis = 0;
            var best = -1f;
            for (var i = 0; i < 3; i++)
            {
                var r = box.extents[i] > 0f ? Mathf.Abs(rel[i]) / box.extents[i] : float.MaxValue;
                if (r > best)
                {
                    best = r;
                    axis = i;
                }
            }
            var n = Vector3.zero;
            n[axis] = Mathf.Sign(rel[axis]);
            SetHit(ref hit, point, toLocal.transpose.MultiplyVector(n).normalized, distance);
            return true;
        }

        // Round shapes (sphere, capsule): the points within radius of segment a-b, in world space.

        internal static Vector3 ClosestOnSegment(Vector3 a, Vector3 b, Vector3 p)
        {
            var ab = b - a;
            var len = ab.sqrMagnitude;
            return len < 1E-12f ? a : a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
        }

        internal static Bounds RoundBounds(Vector3 a, Vector3 b, float radius)
        {
            var r = new Vector3(radius, radius, radius);
            var box = new Bounds();
            box.SetMinMax(Vector3.Min(a, b) - r, Vector3.Max(a, b) + r);
            return box;
        }

        internal static Vector3 RoundClosestPoint(Vector3 a, Vector3 b, float radius, Vector3 p)
        {
            var s = ClosestOnSegment(a, b, p);
            var off = p - s;
            return off.magnitude <= radius ? p : s + off.normalized * radius;
        }

        internal bool RoundRaycast(Vector3 a, Vector3 b, float radius, Ray ray, float maxDistance, ref RaycastHit hit)
        {
            // Sphere tracing: step by the distance to the surface until it is (nearly) touched.
            var t = 0f;
            for (var i = 0; i < 256; i++)
            {
                var p = ray.GetPoint(t);
                var s = ClosestOnSegment(a, b, p);
                var dist = (p - s).magnitude - radius;
                if (dist < 1E-5f)
                {
                    if (i == 0) return false;
                    SetHit(ref hit, p, (p - s).normalized, t);
                    return true;
                }
                t += dist;
                if (t > maxDistance) return false;
            }
            return false;
        }

        private void SetHit(ref RaycastHit hit, Vector3 point, Vector3 normal, float distance)
        {
            hit.point = point;
            hit.normal = normal;
            hit.distance = distance;
            hit.m_Collider = this;
        }
    }
}
