// Stand-in of Unity's Physics: ray and overlap queries over the colliders, and a plain step
// (Euler integration of rigidbodies, overlap pairs by bounds, collision and trigger messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static partial class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        private static HashSet<(Collider, Collider, bool)> s_Pairs = new HashSet<(Collider, Collider, bool)>();

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public static bool queriesHitTriggers { get; set; } = true;

        [ModuleInitializer]
        internal static void Register() => PlayerLoopRunner.PhysicsStep = Step;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var hits = Hits(ray, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = hits.Count > 0 ? hits[0] : default;
            return hits.Count > 0;
        }

        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) =>
            Raycast(ray, out _, maxDistance, layerMask, queryTriggerInteraction);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, queryTriggerInteraction);

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) =>
            Raycast(new Ray(origin, direction), out _, maxDistance, layerMask, queryTriggerInteraction);

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) =>
            Hits(ray, maxDistance, layerMask, queryTriggerInteraction).ToArray();

        /// <summary>Fills <paramref name="results"/> with the nearest hits that fit and returns their number.</summary>
        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var hits = Hits(ray, maxDistance, layerMask, queryTriggerInteraction);
            var count = Math.Min(hits.Count, results.Length);
            hits.CopyTo(0, results, 0, count);
            return count;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) =>
            Colliders(layerMask, queryTriggerInteraction)
                .Where(c => (c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();

        private static IEnumerable<Collider> Colliders(int layerMask, QueryTriggerInteraction query)
        {
            var triggers = query == QueryTriggerInteraction.Collide || query == QueryTriggerInteraction.UseGlobal && queriesHitTriggers;
            return Object.FindObjectsOfType<Collider>()
                .Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && (triggers || !c.isTrigger));
        }

        private static List<RaycastHit> Hits(Ray ray, float maxDistance, int layerMask, QueryTriggerInteraction query)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in Colliders(layerMask, query))
            {
                var hit = default(RaycastHit);
                if (c.RaycastShape(ray, maxDistance, ref hit)) hits.Add(hit);
            }
            // Hits are sorted nearest first, so RaycastAll and RaycastNonAlloc come out ordered by
            // distance here, while Unity returns their results in no set order.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        private static bool Dynamic(Rigidbody body) => body != null && !body.isKinematic;

        /// <summary>
        /// One fixed step: moves the rigidbodies, then sends Enter/Stay/Exit for the collider pairs whose
        /// bounds overlap. Collisions need a non-kinematic rigidbody on one side, triggers any rigidbody;
        /// a pair that ends because a side was destroyed or switched off gets no Exit, as in Unity.
        /// </summary>
        internal static void Step(float dt)
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody>()) body.Integrate(dt, gravity);

            var colliders = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).OrderBy(c => c.GetInstanceID()).ToArray();
            var pairs = new HashSet<(Collider, Collider, bool)>();
            var sends = new List<Action>();
            // Overlapping pairs here only lead to messages, and nothing separates the bodies or
            // changes their velocities, whereas Unity resolves contacts that involve a
            // non-kinematic body.
            for (var i = 0; i < colliders.Length; i++)
            for (var j = i + 1; j < colliders.Length; j++)
            {
                Collider a = colliders[i], b = colliders[j];
                Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                // Pairs are not filtered by layer here, while Unity also skips pairs whose layers
                // are set to ignore each other in the layer collision matrix.
                if (ra == rb || ra != null && !ra.detectCollisions || rb != null && !rb.detectCollisions) continue;
                var trigger = a.isTrigger || b.isTrigger;
                if (!trigger && !Dynamic(ra) && !Dynamic(rb) || !a.bounds.Intersects(b.bounds)) continue;
                var pair = (a, b, trigger);
                pairs.Add(pair);
                var phase = s_Pairs.Contains(pair) ? "Stay" : "Enter";
                sends.Add(() => Send(pair, phase));
            }

            foreach (var pair in s_Pairs)
            {
                if (!pairs.Contains(pair) && pair.Item1.Active && pair.Item2.Active) sends.Add(() => Send(pair, "Exit"));
            }

            s_Pairs = pairs;
            foreach (var send in sends) send();
        }

        private static void Send((Collider a, Collider b, bool trigger) pair, string phase)
        {
            if (pair.trigger)
            {
                SendTo(pair.a, "OnTrigger" + phase, pair.b);
                SendTo(pair.b, "OnTrigger" + phase, pair.a);
                return;
            }

            SendTo(pair.a, "OnCollision" + phase, Describe(pair.a, pair.b, phase != "Exit"));
            SendTo(pair.b, "OnCollision" + phase, Describe(pair.b, pair.a, phase != "Exit"));
        }

        /// <summary>The collision as <paramref name="self"/> sees it: one contact at the middle of the overlap,
        /// its normal along the axis of least overlap, pointing from the other collider to this one.</summary>
        private static Collision Describe(Collider self, Collider other, bool touching)
        {
            Rigidbody rs = self.attachedRigidbody, ro = other.attachedRigidbody;
            var relative = (ro != null ? ro.velocity : Vector3.zero) - (rs != null ? rs.velocity : Vector3.zero);
            if (!touching) return new Collision(other, relative, Vector3.zero, new ContactPoint[0]);
            Bounds s = self.bounds, o = other.bounds;
            var depth = float.MaxValue;
            var normal = Vector3.up;
            for (var i = 0; i < 3; i++)
            {
                float below = s.max[i] - o.min[i], above = o.max[i] - s.min[i];
                if (Math.Min(below, above) >= depth) continue;
                depth = Math.Min(below, above);
                normal = Vector3.zero;
                normal[i] = above < below ? 1f : -1f;
            }
            var point = (Vector3.Max(s.min, o.min) + Vector3.Min(s.max, o.max)) * 0.5f;
            // The impulse is always zero here, while in Unity it holds the total impulse applied
            // to resolve this contact.
            return new Collision(other, relative, Vector3.zero, new[] { new ContactPoint(point, normal, -depth, self, other) });
        }

        /// <summary>Sends to the collider's object and, when elsewhere, to its rigidbody's object.</summary>
        private static void SendTo(Collider self, string message, object argument)
        {
            if (!self) return;
            var body = self.attachedRigidbody;
            var target = self.gameObject;
            SendTo(target, message, argument);
            if (body != null && body.gameObject != target && body.gameObject.activeInHierarchy) SendTo(body.gameObject, message, argument);
        }

        /// <summary>Calls the message on every MonoBehaviour, disabled ones too, as Unity does; a coroutine result is started.</summary>
        private static void SendTo(GameObject target, string message, object argument)
        {
            foreach (var behaviour in target.GetComponents<MonoBehaviour>())
            {
                if (Component.Call(behaviour, message, argument, true) is IEnumerator routine) behaviour.StartCoroutine(routine);
            }
        }
    }
}
