using System.Collections.Generic;
using UnityEngine;

namespace Varwin.Public
{
    /// <summary>
    /// Passes the engine's collision and trigger messages of an object to the collision
    /// dispatcher: the object starts touching another with the first of their collider pairs and
    /// stops with the last.
    /// </summary>
    public class CollisionListener : MonoBehaviour
    {
        public Wrapper Wrapper;
        private readonly Dictionary<Wrapper, int> _touching = new Dictionary<Wrapper, int>();

        private void OnCollisionEnter(Collision collision) => Report(collision.gameObject, false);

        private void OnCollisionExit(Collision collision) => Report(collision.gameObject, true);

        private void OnTriggerEnter(Collider other) => Report(other.gameObject, false);

        private void OnTriggerExit(Collider other) => Report(other.gameObject, true);

        private void Report(GameObject touched, bool end)
        {
            Wrapper other = touched.GetWrapper();
            if (other == null || other == Wrapper)
            {
                return;
            }

            _touching.TryGetValue(other, out int pairs);
            _touching[other] = pairs += end ? -1 : 1;
            if (pairs == (end ? 0 : 1))
            {
                CollisionDispatcher.Dispatch(Wrapper, other, end);
            }
        }
    }
}
