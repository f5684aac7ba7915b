// Stand-in of Netcode's NetworkManager: one process plays the server, the host or a client.
// A client connects only to a server listening at its transport's address in this process.
using System;
using System.Collections.Generic;
using Unity.Netcode.Transports.UTP;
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

        private static readonly Dictionary<string, NetworkManager> s_Listening = new Dictionary<string, NetworkManager>();
        private readonly Dictionary<ulong, NetworkManager> m_Clients = new Dictionary<ulong, NetworkManager>();
        private NetworkManager m_Server;

        public event Action<ulong> OnClientConnectedCallback;
        public event Action<ulong> OnClientDisconnectCallback;

        private string Endpoint => NetworkConfig.NetworkTransport is UnityTransport transport ? $"{transport.ConnectionData.Address}:{transport.ConnectionData.Port}" : "";

        private void Awake()
        {
            Singleton = this;
        }

        public bool StartServer() => Begin(true, false, ServerClientId);

        public bool StartHost() => Begin(true, true, ServerClientId);

        /// <summary>The client's connection is made at once; it gets the first client id.</summary>
        public bool StartClient() => Begin(false, true, 1);

        /// <summary>On the server: drops the client, which is told so.</summary>
        public void DisconnectClient(ulong clientId)
        {
            if (IsServer && m_Clients.Remove(clientId, out NetworkManager client))
            {
                client.Shutdown();
                OnClientDisconnectCallback?.Invoke(clientId);
                client.OnClientDisconnectCallback?.Invoke(clientId);
            }
        }

        private bool Begin(bool server, bool client, ulong clientId)
        {
            if (IsListening)
            {
                Debug.LogWarning("NetworkManager is already listening");
                return false;
            }

            IsServer = server;
            IsClient = client;
            IsConnectedClient = client && (server || s_Listening.TryGetValue(Endpoint, out m_Server));
            if (!server && IsConnectedClient)
            {
                // Ids come from the number of clients connected now, so an id can be given again
                // once a client has left; Netcode hands out ids that keep rising.
                clientId = (ulong) m_Server.m_Clients.Count + 1;
                m_Server.m_Clients[clientId] = this;
            }

            LocalClient = new NetworkClient { ClientId = clientId };
            if (server)
            {
                s_Listening[Endpoint] = this;
            }

            if (IsConnectedClient)
            {
                (m_Server ?? this).OnClientConnectedCallback?.Invoke(clientId);
            }

            return true;
        }

        /// <summary>Despawns every spawned object, then leaves the session.</summary>
        public void Shutdown()
        {
            // This stub shuts down within the call; Netcode's Shutdown marks the manager as
            // shutting down and finishes on a later update.
            foreach (var networkObject in SpawnedObjects.ToArray())
            {
                networkObject.Despawn(false);
            }

            if (IsServer)
            {
                s_Listening.Remove(Endpoint);
            }

            if (m_Server != null && LocalClient != null && m_Server.m_Clients.Remove(LocalClient.ClientId))
            {
                m_Server.OnClientDisconnectCallback?.Invoke(LocalClient.ClientId);
            }

            m_Server = null;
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
