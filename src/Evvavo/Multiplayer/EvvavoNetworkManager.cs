using System;
using System.Collections.Generic;
using Unity.Netcode;
using Unity.Netcode.Transports.UTP;

namespace Evvavo.Multiplayer
{
    /// <summary>
    /// The platform's session: the host lists the players connected to it and starts the project
    /// for them.
    /// </summary>
    public class EvvavoNetworkManager : NetworkManager
    {
        public string Nickname = Environment.UserName;

        public event Action ConnectedPlayersChanged;

        /// <summary>
        /// Raised on a client that the host disconnected.
        /// </summary>
        public event Action Disconnected;

        public IDictionary<ulong, NetworkPlayerData> ConnectedPlayers { get; } = new Dictionary<ulong, NetworkPlayerData>();

        private void OnEnable()
        {
            OnClientConnectedCallback += OnClientConnected;
            OnClientDisconnectCallback += OnClientDisconnected;
        }

        private void OnDisable()
        {
            OnClientConnectedCallback -= OnClientConnected;
            OnClientDisconnectCallback -= OnClientDisconnected;
        }

        public void ConnectToHost(string ip)
        {
            ((UnityTransport) NetworkConfig.NetworkTransport).ConnectionData.Address = ip;
            StartClient();
        }

        public void SendDisconnectMessage(ulong clientId) => DisconnectClient(clientId);

        /// <summary>
        /// Takes the session from the lobby into the project: hides the lobby, begins play mode.
        /// </summary>
        public void StartProject()
        {
            FindObjectOfType<EvvavoNetworkLobbyUI>().transform.root.gameObject.SetActive(false);
            ProjectData.GameMode = GameMode.Play;
        }

        private void OnClientConnected(ulong clientId)
        {
            if (IsServer)
            {
                ConnectedPlayers[clientId] = new NetworkPlayerData { Nickname = clientId == ServerClientId ? Nickname : $"Player {clientId}" };
                ConnectedPlayersChanged?.Invoke();
            }
        }

        private void OnClientDisconnected(ulong clientId)
        {
            if (IsServer && ConnectedPlayers.Remove(clientId))
            {
                ConnectedPlayersChanged?.Invoke();
            }
            else if (!IsServer)
            {
                Disconnected?.Invoke();
            }
        }
    }
}
