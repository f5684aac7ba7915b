// Stand-in of Netcode's NetworkObject. In one process a client's spawn stands for the server's
// spawn message arriving, so spawning works on any peer that is listening.
using System;
using UnityEngine;

namespace Unity.Netcode
{
    public sealed class NetworkObject : MonoBehaviour
    {
        public bool IsSpawned { get; private set; }

        /// <summary>Calls OnNetworkSpawn on the NetworkBehaviours of this object and its children.</summary>
        public void Spawn(bool destroyWithScene = false)
        {
            var manager = NetworkManager.Singleton;
            if (manager == null || !manager.IsListening)
            {
                throw new InvalidOperationException("NetworkManager is not listening, start a server or host before spawning objects");
            }

            if (IsSpawned)
            {
                throw new InvalidOperationException("Object is already spawned");
            }

            IsSpawned = true;
            manager.SpawnedObjects.Add(this);
            foreach (var behaviour in GetComponentsInChildren<NetworkBehaviour>(true))
            {
                behaviour.OnNetworkSpawn();
            }
        }

        /// <summary>Calls OnNetworkDespawn on the behaviours; destroys the object when asked.</summary>
        public void Despawn(bool destroy = true)
        {
            if (!IsSpawned)
            {
                return;
            }

            IsSpawned = false;
            NetworkManager.Singleton?.SpawnedObjects.Remove(this);
            foreach (var behaviour in GetComponentsInChildren<NetworkBehaviour>(true))
            {
                behaviour.OnNetworkDespawn();
            }

            if (destroy)
            {
                Destroy(gameObject);
            }
        }

        private void OnDestroy()
        {
            Despawn(false);
        }
    }
}
