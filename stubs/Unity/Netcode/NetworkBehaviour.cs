// Stand-in of Netcode's NetworkBehaviour: a MonoBehaviour told of its object's spawn and despawn.
using UnityEngine;

namespace Unity.Netcode
{
    public abstract class NetworkBehaviour : MonoBehaviour
    {
        public NetworkManager NetworkManager => NetworkManager.Singleton;

        public bool IsServer => NetworkManager != null && NetworkManager.IsServer;

        public virtual void OnNetworkSpawn()
        {
        }

        public virtual void OnNetworkDespawn()
        {
        }

        public virtual void OnDestroy()
        {
        }
    }
}
