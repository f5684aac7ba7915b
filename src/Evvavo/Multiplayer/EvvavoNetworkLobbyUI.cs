/*
 * Builds the multiplayer lobby panel. Once the network manager is running as server or client, it
 * fills the address field, shows server-only controls and draws one entry per connected player.
 * Each change to the player list tears down and rebuilds the entries, placing a selection frame on
 * the local player's entry when ShowSelectionIfOwned is set. The server can start the project and
 * disconnect other players through per-entry buttons, and a disconnect quits the application.
 * Enabling also sets desktop single-project modes and waits for the input adapter before creating
 * an anchor manager.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Unity.Netcode;
using Unity.Netcode.Transports.UTP;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.PlatformAdapter;

namespace Evvavo.Multiplayer
{
    public class EvvavoNetworkLobbyUI : MonoBehaviour
    {
        public SessionController SessionController
        {
            // Looks the controller up in the scene on first use, and again whenever the cached
            // reference is null or destroyed.
            get
            {
                if (!_sessionController)
                    _sessionController = FindObjectOfType<SessionController>();

                return _sessionController;
            }
        }

        private SessionController _sessionController;

        [SerializeField] private GameObject _connectedHostPlayerUI;

        [SerializeField] private GameObject _connectedPlayerUi;
        [SerializeField] private GameObject _connectingPlayerUi;
        [SerializeField] private Transform _lobbyUiRoot;
        [SerializeField] private Button _startSessionButton;
        [SerializeField] private TextMeshProUGUI _ip;
        [SerializeField] private TextMeshProUGUI _playersCounter;
        public bool ShowSelectionIfOwned;
        public RectTransform Selection;
        public GameObject ServerBlock;

        private IDictionary<ulong, NetworkPlayerData> _playersData;
        

        public void CopyServerIp()
        {
            // Reads the address from the transport, which the cast requires to be a
            // UnityTransport, and puts it on the Windows clipboard.
            System.Windows.Forms.Clipboard.SetText(((UnityTransport) NetworkManager.Singleton.NetworkConfig
                    .NetworkTransport)
                .ConnectionData.Address);
        }

        private IEnumerator Start()
        {
            // Start is a coroutine, so nothing below runs until the manager has started as server
            // or client.
            yield return new WaitWhile(() =>
                NetworkManager.Singleton.IsServer == false && NetworkManager.Singleton.IsClient == false);

            ServerBlock.gameObject.SetActive(NetworkManager.Singleton.IsServer);
            _ip.text = ((UnityTransport) NetworkManager.Singleton.NetworkConfig.NetworkTransport)
                .ConnectionData.Address ?? "";
            
            if (NetworkManager.Singleton.IsServer)
            {
                _playersData = ((EvvavoNetworkManager)NetworkManager.Singleton).ConnectedPlayers;
            }

            RedrawUI();
        }

        private void StartSession()
        {
            // Clients can press the button without effect; only the server starts the project.
            if (!NetworkManager.Singleton.IsServer)
                return;

            ((EvvavoNetworkManager) NetworkManager.Singleton).StartProject();
        }

        private void OnDisconnected() => Application.Quit();

        private void OnEnable()
        {
            ((EvvavoNetworkManager) NetworkManager.Singleton).ConnectedPlayersChanged += RedrawUI;
            ((EvvavoNetworkManager) NetworkManager.Singleton).Disconnected += OnDisconnected;
            _startSessionButton.onClick.AddListener(StartSession);
            ProjectData.PlatformMode = PlatformMode.Desktop;
            ProjectData.GameMode = GameMode.SingleProject;

            StartCoroutine(TryInitializeRig());
        }

        private IEnumerator TryInitializeRig()
        {
            // Checks each frame until an input adapter instance exists, then creates the anchor
            // manager on a new object.
            yield return new WaitWhile(() => InputAdapter.Instance == null);

            new GameObject("AnchorManager").AddComponent<PlayerAnchorManager>();
        }

        private void OnDisable()
        {
            ((EvvavoNetworkManager) NetworkManager.Singleton).ConnectedPlayersChanged -= RedrawUI;
            ((EvvavoNetworkManager) NetworkManager.Singleton).Disconnected -= OnDisconnected;
            _startSessionButton.onClick.RemoveListener(StartSession);
        }

        public void SetPlatformMode(PlatformMode platformMode)
        {
            SessionController.SetPlatformMode(platformMode);
        }

        private List<GameObject> _playersUiObjects = new List<GameObject>();

        private void RedrawUI()
        {
            // Moves the selection frame back under the lobby root before the old entries are
            // destroyed, so it is not destroyed along with them.
            SelectRectTransform(null);
            foreach (GameObject playerUIObject in _playersUiObjects)
            {
                Destroy(playerUIObject);
            }

            EvvavoNetworkManager evvavoNetworkManager = ((EvvavoNetworkManager) NetworkManager.Singleton);

            // Shows the count against a fixed eight, for example 3/8 with three players connected.
            _playersCounter.SetText($"{evvavoNetworkManager.ConnectedPlayers.Count}/{8}");
            
            foreach (var networkPlayerData in evvavoNetworkManager.ConnectedPlayers)
            {
                // The host is the entry whose client id equals the server's client id; it uses the
                // host template and its button is hidden.
                var isHost = networkPlayerData.Key == NetworkManager.ServerClientId;
                var ui = Instantiate(isHost ? _connectedHostPlayerUI : _connectedPlayerUi, _lobbyUiRoot);
                ui.gameObject.SetActive(true);
                var tmpText = ui.GetComponentInChildren<TMP_Text>();
                _playersUiObjects.Add(ui);
                if (ShowSelectionIfOwned && networkPlayerData.Key == NetworkManager.Singleton.LocalClient.ClientId)
                    SelectRectTransform(ui.GetComponent<RectTransform>());
                var button = ui.GetComponentInChildren<Button>();
                // Disconnect buttons are wired only on the server and never for the host's own
                // entry; every other button is hidden.
                if (button && NetworkManager.Singleton.IsServer && !isHost)
                    button.onClick.AddListener(() =>
                        ((EvvavoNetworkManager) NetworkManager.Singleton).SendDisconnectMessage(
                            networkPlayerData.Key));
                else if (button)
                    button.gameObject.SetActive(false);
                
                tmpText.text = networkPlayerData.Value.Nickname;
            }
        }

        private void SelectRectTransform(RectTransform rectTransform)
        {
            if (!rectTransform)
            {
                Selection.gameObject.SetActive(false);
                Selection.parent = _lobbyUiRoot;
                return;
            }

            Selection.gameObject.SetActive(true);
            // Parenting the frame to the entry and zeroing its anchored position and size delta
            // sizes it to its anchor area inside that entry.
            Selection.parent = rectTransform;
            Selection.anchoredPosition = Vector2.zero;
            Selection.sizeDelta = Vector2.zero;
        }
    }
}
