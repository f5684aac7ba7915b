/*
 * Keeps a Talkable component's speech-bubble settings and spoken text in step between the server
 * and clients. The server is the source: at spawn it seeds eight NetworkVariables from its
 * Talkable, and each FixedUpdate copies across any setting that changed. Its show-text and
 * hide-text events go out as ClientRpcs. Clients copy the replicated values into their own
 * Talkable at spawn and again from each OnValueChanged callback, and they replay the RPCs. Despawn
 * undoes whichever subscriptions that side made at spawn.
 */
using Unity.Netcode;
using UnityEngine;

namespace AnimalsHelperLibrary
{
    public class NetworkTalkable : NetworkBehaviour
    {
        #region Client->Server RPC



        #endregion

        #region Server->all-clients RPC

        [ClientRpc]
        private void ShowTextClientRpc(string header, string message)
        {
            // Skips the call when networking is not running, and on the server, including a host,
            // because the text was already triggered by the server's own Talkable.
            if (NetworkManager == null || !NetworkManager.IsListening) return;
            if (IsServer) return;
            // SayText takes the message before the header, so the RPC's arguments are passed in
            // reverse order.
            _targetBehaviour.SayText(message, header);
        }
                
        [ClientRpc]
        private void HideTextClientRpc()
        {
            if (NetworkManager == null || !NetworkManager.IsListening) return;
            if (IsServer) return;
            _targetBehaviour.StopSpeaking();
        }

        #endregion

        #region NetworkVariables

        /// <summary>
        /// These are replicated copies of the Talkable settings. Under the default permissions only
        /// the server writes them.
        /// </summary>
        public NetworkVariable<float> Scale = new NetworkVariable<float>();
        public NetworkVariable<float> FadeTime = new NetworkVariable<float>();
        public NetworkVariable<bool> HideBubbleAtTheEndOfReplica = new NetworkVariable<bool>();
        public NetworkVariable<float> HideDelay = new NetworkVariable<float>();
        public NetworkVariable<bool> IsAnimateText = new NetworkVariable<bool>();
        public NetworkVariable<float> SpeechSpeed = new NetworkVariable<float>();
        public NetworkVariable<bool> ShowTextBubble = new NetworkVariable<bool>();
        public NetworkVariable<bool> BubbleLookAtPlayer = new NetworkVariable<bool>();

        #endregion

        #region PrivateVariables

        /// <summary>
        /// Sibling Talkable cached at spawn. The server's polling reads it, and clients' change
        /// handlers and RPCs write it.
        /// </summary>
        private Talkable _targetBehaviour;

        #endregion

        #region MonoBehaviour functions

        /// <summary>
        /// Polls the server's Talkable every physics step and writes a NetworkVariable only when
        /// the value differs, so unchanged settings are not marked for sending.
        /// </summary>
        private void FixedUpdate()
        {
            if (!IsServer) return;
            
            // Floats use a 0.001 tolerance. If Scale moves from 1.0 to 1.0005, the difference of
            // 0.0005 is not above 0.001, so clients keep 1.0 until the gap from the last sent
            // value exceeds it.
            if (Mathf.Abs(_targetBehaviour.Scale - Scale.Value) > 0.001f) Scale.Value = _targetBehaviour.Scale;
            if (Mathf.Abs(_targetBehaviour.FadeTime - FadeTime.Value) > 0.001f) FadeTime.Value = _targetBehaviour.FadeTime;
            // Bools are compared exactly and copied on any difference.
            if (_targetBehaviour.HideBubbleAtTheEndOfReplica != HideBubbleAtTheEndOfReplica.Value) HideBubbleAtTheEndOfReplica.Value = _targetBehaviour.HideBubbleAtTheEndOfReplica;
            if (Mathf.Abs(_targetBehaviour.HideDelay - HideDelay.Value) > 0.001f) HideDelay.Value = _targetBehaviour.HideDelay;
            if (_targetBehaviour.IsAnimateText != IsAnimateText.Value) IsAnimateText.Value = _targetBehaviour.IsAnimateText;
            if (Mathf.Abs(_targetBehaviour.SpeechSpeed - SpeechSpeed.Value) > 0.001f) SpeechSpeed.Value = _targetBehaviour.SpeechSpeed;
            if (_targetBehaviour.ShowTextBubble != ShowTextBubble.Value) ShowTextBubble.Value = _targetBehaviour.ShowTextBubble; 
            if (_targetBehaviour.BubbleLookAtPlayer != BubbleLookAtPlayer.Value) BubbleLookAtPlayer.Value = _targetBehaviour.BubbleLookAtPlayer;

        }

        #endregion

        #region NetworkBehaviour functions

        public override void OnNetworkSpawn()
        {
            _targetBehaviour = GetComponent<Talkable>();

            // The server seeds every variable here, so clients receive the Talkable's settings
            // instead of the type defaults.
            if (IsServer)
            {
                Scale.Value = _targetBehaviour.Scale;
                FadeTime.Value = _targetBehaviour.FadeTime;
                HideBubbleAtTheEndOfReplica.Value = _targetBehaviour.HideBubbleAtTheEndOfReplica;
                HideDelay.Value = _targetBehaviour.HideDelay;
                IsAnimateText.Value = _targetBehaviour.IsAnimateText;
                SpeechSpeed.Value = _targetBehaviour.SpeechSpeed;
                ShowTextBubble.Value = _targetBehaviour.ShowTextBubble;
                BubbleLookAtPlayer.Value = _targetBehaviour.BubbleLookAtPlayer;
                _targetBehaviour.ShowTextCalled += OnShowTextCalled;
                _targetBehaviour.HideTextCalled += OnHideTextCalled;
                // The server stops here because it writes the variables and never needs their
                // change callbacks.
                return;
            }

            // Clients subscribe first and then copy the values already present at spawn, so both
            // the initial state and later changes reach the Talkable.
            Scale.OnValueChanged += OnScaleChanged;
            FadeTime.OnValueChanged += OnFadeTimeChanged;
            HideBubbleAtTheEndOfReplica.OnValueChanged += OnHideBubbleChanged;
            HideDelay.OnValueChanged += OnHideDelayChanged;
            IsAnimateText.OnValueChanged += OnAnimateTextChanged;
            SpeechSpeed.OnValueChanged += OnSpeechSpeedChanged;
            ShowTextBubble.OnValueChanged += OnShowTextBubbleChanged;
            BubbleLookAtPlayer.OnValueChanged += OnBubbleLookAtPlayerChanged;
            _targetBehaviour.Scale = Scale.Value;
            _targetBehaviour.FadeTime = FadeTime.Value;
            _targetBehaviour.HideBubbleAtTheEndOfReplica = HideBubbleAtTheEndOfReplica.Value;
            _targetBehaviour.HideDelay = HideDelay.Value;
            _targetBehaviour.IsAnimateText = IsAnimateText.Value;
            _targetBehaviour.SpeechSpeed = SpeechSpeed.Value;
            _targetBehaviour.ShowTextBubble = ShowTextBubble.Value;
            _targetBehaviour.BubbleLookAtPlayer = BubbleLookAtPlayer.Value;
        }

        private void OnHideTextCalled()
        {
            HideTextClientRpc();
        }

        /// <summary>
        /// Runs on the server when its Talkable raises ShowTextCalled, and broadcasts the header
        /// and message to clients.
        /// </summary>
        private void OnShowTextCalled(string header, string message)
        {
            ShowTextClientRpc(header, message);
        }

        public override void OnNetworkDespawn()
        {
            // Each side removes only what it added in OnNetworkSpawn. The server returns early
            // because it never subscribed to OnValueChanged.
            if (IsServer)
            {
                _targetBehaviour.ShowTextCalled -= OnShowTextCalled;
                _targetBehaviour.HideTextCalled -= OnHideTextCalled;
                return;
            }

            Scale.OnValueChanged -= OnScaleChanged;
            FadeTime.OnValueChanged -= OnFadeTimeChanged;
            HideBubbleAtTheEndOfReplica.OnValueChanged -= OnHideBubbleChanged;
            HideDelay.OnValueChanged -= OnHideDelayChanged;
            IsAnimateText.OnValueChanged -= OnAnimateTextChanged;
            SpeechSpeed.OnValueChanged -= OnSpeechSpeedChanged;
            ShowTextBubble.OnValueChanged -= OnShowTextBubbleChanged;
            BubbleLookAtPlayer.OnValueChanged -= OnBubbleLookAtPlayerChanged;
        }

        #endregion
        
        /// <summary>
        /// Each change handler ignores the previous value and writes the new one straight into the
        /// client's Talkable.
        /// </summary>
        private void OnBubbleLookAtPlayerChanged(bool previousValue, bool newValue)
        {
            _targetBehaviour.BubbleLookAtPlayer = newValue;
        }

        private void OnShowTextBubbleChanged(bool previousValue, bool newValue)
        {
            _targetBehaviour.ShowTextBubble = newValue;   
        }

        private void OnSpeechSpeedChanged(float previousValue, float newValue)
        {
            _targetBehaviour.SpeechSpeed = newValue;
        }

        private void OnAnimateTextChanged(bool previousValue, bool newValue)
        {
            _targetBehaviour.IsAnimateText = newValue;
        }

        private void OnHideDelayChanged(float previousValue, float newValue)
        {
            _targetBehaviour.HideDelay = newValue;
        }

        private void OnHideBubbleChanged(bool previousValue, bool newValue)
        {
            _targetBehaviour.HideBubbleAtTheEndOfReplica = newValue;
        }

        private void OnFadeTimeChanged(float previousValue, float newValue)
        {
            _targetBehaviour.FadeTime = newValue;
        }

        private void OnScaleChanged(float previousValue, float newValue)
        {
            _targetBehaviour.Scale = newValue;
        }
    }
}
