// Stand-in of Netcode's NetworkManager: one process plays the server, the host or a client.
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Netcode
{
    public class NetworkManager : MonoBehaviour
    {
        public const ulong ServerClientId = 0;

        public static NetworkManager Singleton { get; private set; }

        public NetworkConfig NetworkConfig = new NetworkConfig();

        public bool IsServer { get; private set; }
        public bool IsClient { get; private set; }
        public bool IsListening => IsServer || IsClient;
        public bool IsConnectedClient { get; private set; }
        public NetworkClient LocalClient { get; private set; }

        internal readonly List<NetworkObject> SpawnedObjects = new List<NetworkObject>();

        private void Awake()
        {
            Singleton = this;
        }

        public bool StartServer() => Begin(true, false, ServerClientId);

        public bool StartHost() => Begin(true, true, ServerClientId);

        /// <summary>The client's connection is made at once; it gets the first client id.</summary>
        public bool StartClient() => Begin(false, true, 1);

        private bool Begin(bool server, bool client, ulong clientId)
        {
            if (IsListening)
            {
                Debug.LogWarning("NetworkManager is already listening");
                return false;
            }

            IsServer = server;
            IsClient = client;
            IsConnectedClient = client;
            LocalClient = new NetworkClient { ClientId = clientId };
            return true;
        }

        /// <summary>Despawns every spawned object, then leaves the session.</summary>
        public void Shutdown()
        {
            foreach (var networkObject in SpawnedObjects.ToArray())
            {
                networkObject.Despawn(false);
            }

            IsServer = IsClient = IsConnectedClient = false;
            LocalClient = null;
        }

        private void OnDestroy()
        {
            Shutdown();
            if (Singleton == this)
            {
                Singleton = null;
            }
        }
    }
}
