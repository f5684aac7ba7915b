/*
 * Keeps a sibling video component's settings and playback commands in step between server and
 * clients. On spawn the server copies the component's scale, speed, volume, loop mode and mute
 * flag into network variables, and each FixedUpdate re-copies any value that has changed. The
 * server also relays the component's playback events to clients as RPCs. Clients watch the
 * variables, write each new value into the component's setter properties, and run each relayed
 * command on their own copy. OnNetworkDespawn undoes the subscriptions along the same
 * server/client split as OnNetworkSpawn, so the two methods must stay paired.
 */
using Unity.Netcode;
using UnityEngine;
using Evvavo.Video;

namespace Evvavo.Types.EvvavoVideo_d5793fbcf1404f45bdcd1c7b228be325
{
    /// <summary>
    /// Mirrors a sibling EvvavoVideoBase across the network: the server is the only writer,
    /// pushing property values through network variables and forwarding playback commands as client
    /// RPCs.
    /// </summary>
    public class NetworkEvvavoVideoBase : NetworkBehaviour
    {
        /// <summary>
        /// Looked up on the same GameObject in OnNetworkSpawn and null before then, so every
        /// handler and FixedUpdate assumes spawn has already happened.
        /// </summary>
        private Evvavo.Video.EvvavoVideoBase _targetBehaviour;

        public NetworkVariable<float> ScaleSetter = new NetworkVariable<float>();
        public NetworkVariable<float> SpeedSetter = new NetworkVariable<float>();
        public NetworkVariable<float> VolumeSetter = new NetworkVariable<float>();
        public NetworkVariable<bool> MuteSetter = new NetworkVariable<bool>();
        /// <summary>
        /// Starts as Looped, so a client that reads it before any server write sees Looped rather
        /// than the enum's first value.
        /// </summary>
        public NetworkVariable<Evvavo.Video.EvvavoVideoBase.LoopBehaviourOptions> SetLoopBehaviour = new NetworkVariable<Evvavo.Video.EvvavoVideoBase.LoopBehaviourOptions>(
            value: Evvavo.Video.EvvavoVideoBase.LoopBehaviourOptions.Looped,
            readPerm: NetworkVariableReadPermission.Everyone,
            writePerm: NetworkVariableWritePermission.Server);

        public override void OnNetworkSpawn()
        {
            _targetBehaviour = GetComponent<Evvavo.Video.EvvavoVideoBase>();

            // Seeding the variables before anything else gives clients the component's actual
            // state instead of the type defaults of zero and false.
            if (IsServer)
            {
                ScaleSetter.Value = _targetBehaviour.Scale;
                SpeedSetter.Value = _targetBehaviour.Speed;
                VolumeSetter.Value = _targetBehaviour.Volume;
                SetLoopBehaviour.Value = _targetBehaviour.SetLoopBehaviour;
                MuteSetter.Value = _targetBehaviour.IsMuted;

                // The subscriptions are made only on the server, so clients never raise these
                // relays and commands flow one way.
                _targetBehaviour.LoadCalled += OnLoadCalled;
                _targetBehaviour.UnloadCalled += OnUnloadCalled;
                _targetBehaviour.PlayCalled += OnPlayCalled;
                _targetBehaviour.PauseCalled += OnPauseCalled;
                _targetBehaviour.StopCalled += OnStopCalled;
                _targetBehaviour.SeekCalled += OnSeekCalled;
            }
            else
            {
                // Clients apply changes as they arrive; the value already present at spawn does
                // not raise OnValueChanged, so it is applied here directly.
                ScaleSetter.OnValueChanged += OnScaleSetterChanged;
                SpeedSetter.OnValueChanged += OnSpeedSetterChanged;
                VolumeSetter.OnValueChanged += OnVolumeSetterChanged;
                SetLoopBehaviour.OnValueChanged += OnSetLoopBehaviourChanged;
                MuteSetter.OnValueChanged += OnMuteChanged;

                // Passing the current value as both old and new reuses the change handlers to
                // apply the spawn-time state; the handlers ignore the old value.
                OnScaleSetterChanged(ScaleSetter.Value, ScaleSetter.Value);
                OnSpeedSetterChanged(SpeedSetter.Value, SpeedSetter.Value);
                OnVolumeSetterChanged(VolumeSetter.Value, VolumeSetter.Value);
                OnSetLoopBehaviourChanged(SetLoopBehaviour.Value, SetLoopBehaviour.Value);
                OnMuteChanged(MuteSetter.Value, MuteSetter.Value);
            }
        }

        private void OnMuteChanged(bool previousValue, bool newValue)
        {
            _targetBehaviour.IsMuted = newValue;
        }

        /// <summary>
        /// Server-side relay: the component's seek event becomes a broadcast RPC with the time
        /// passed through unchanged, and the handlers below do the same for the other commands
        /// without arguments.
        /// </summary>
        private void OnSeekCalled(double time)
        {
            SeekClientRpc(time);
        }

        private void OnStopCalled()
        {
            StopClientRpc();
        }

        private void OnPauseCalled()
        {
            PauseClientRpc();
        }

        private void OnPlayCalled()
        {
            PlayClientRpc();
        }

        private void OnUnloadCalled()
        {
            UnloadClientRpc();
        }

        private void OnLoadCalled()
        {
            LoadClientRpc();
        }

        /// <summary>
        /// Client-side handlers write into the component's setter properties, not the Scale, Speed
        /// and Volume getters that the server reads.
        /// </summary>
        private void OnScaleSetterChanged(float oldValue, float newValue)
        {
            _targetBehaviour.ScaleSetter = newValue;
        }

        private void OnSpeedSetterChanged(float oldValue, float newValue)
        {
            _targetBehaviour.SpeedSetter = newValue;
        }

        private void OnVolumeSetterChanged(float oldValue, float newValue)
        {
            _targetBehaviour.VolumeSetter = newValue;
        }

        private void OnSetLoopBehaviourChanged(Evvavo.Video.EvvavoVideoBase.LoopBehaviourOptions oldValue, Evvavo.Video.EvvavoVideoBase.LoopBehaviourOptions newValue)
        {
            _targetBehaviour.SetLoopBehaviour = newValue;
        }

        private void FixedUpdate()
        {
            // Only the server writes the variables, so clients skip the polling entirely.
            if (!IsServer) return;

            // A 0.001 tolerance stops tiny float differences from being re-sent. For example, with
            // 1.0 stored and a scale of 1.0005 the gap is 0.0005 and nothing is written, while
            // 1.002 gives a gap of 0.002 and is sent.
            if (Mathf.Abs(ScaleSetter.Value - _targetBehaviour.Scale) > 0.001f)
            {
                ScaleSetter.Value = _targetBehaviour.Scale;
            }
            
            if (Mathf.Abs(SpeedSetter.Value - _targetBehaviour.Speed) > 0.001f)
            {
                SpeedSetter.Value = _targetBehaviour.Speed;
            }
            
            if (Mathf.Abs(VolumeSetter.Value - _targetBehaviour.Volume) > 0.001f)
            {
                VolumeSetter.Value = _targetBehaviour.Volume;
            }

            // The loop mode and mute flag are compared exactly, so any change is sent on the next
            // fixed step.
            if (SetLoopBehaviour.Value != _targetBehaviour.SetLoopBehaviour)
            {
                SetLoopBehaviour.Value = _targetBehaviour.SetLoopBehaviour;
            }

            if (MuteSetter.Value != _targetBehaviour.IsMuted)
            {
                MuteSetter.Value = _targetBehaviour.IsMuted;
            }
        }

        [ClientRpc]
        private void PlayClientRpc()
        {
            // Drops the command if the network manager is missing or no longer listening.
            if(NetworkManager == null || !NetworkManager.IsListening) return;

            // A host runs client RPCs too, but it is the side whose event raised the command, so
            // only non-server peers apply it.
            if (IsServer) return;
            _targetBehaviour.PlayAction();

        }

        [ClientRpc]
        private void PauseClientRpc()
        {
            if(NetworkManager == null || !NetworkManager.IsListening) return;

            if (IsServer) return;
            _targetBehaviour.PauseAction();
        }

        [ClientRpc]
        private void SeekClientRpc(double time)
        {
            if(NetworkManager == null || !NetworkManager.IsListening) return;

            if (IsServer) return;
            _targetBehaviour.Seek(time);
        }

        [ClientRpc]
        private void LoadClientRpc()
        {
            if(NetworkManager == null || !NetworkManager.IsListening) return;

            if (IsServer) return;
            _targetBehaviour.LoadVideo();
        }

        [ClientRpc]
        private void UnloadClientRpc()
        {
            if(NetworkManager == null || !NetworkManager.IsListening) return;

            if (IsServer) return;
            _targetBehaviour.UnloadVideo();
        }

        [ClientRpc]
        private void StopClientRpc()
        {
            if(NetworkManager == null || !NetworkManager.IsListening) return;

            if (IsServer) return;
            _targetBehaviour.StopAction();
        }

        /// <summary>
        /// Unsubscribes exactly what spawn subscribed for this role, so the component's events and
        /// the variables stop calling into a despawned object.
        /// </summary>
        public override void OnNetworkDespawn()
        {
            if (IsServer)
            {
                _targetBehaviour.LoadCalled -= OnLoadCalled;
                _targetBehaviour.UnloadCalled -= OnUnloadCalled;
                _targetBehaviour.PlayCalled -= OnPlayCalled;
                _targetBehaviour.PauseCalled -= OnPauseCalled;
                _targetBehaviour.StopCalled -= OnStopCalled;
                _targetBehaviour.SeekCalled -= OnSeekCalled;
            }
            else
            {
                ScaleSetter.OnValueChanged -= OnScaleSetterChanged;
                SpeedSetter.OnValueChanged -= OnSpeedSetterChanged;
                VolumeSetter.OnValueChanged -= OnVolumeSetterChanged;
                SetLoopBehaviour.OnValueChanged -= OnSetLoopBehaviourChanged;
                MuteSetter.OnValueChanged -= OnMuteChanged;
            }
        }
    }
}
