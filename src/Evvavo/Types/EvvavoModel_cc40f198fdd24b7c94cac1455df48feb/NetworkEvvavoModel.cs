/*
 * Mirrors an EvvavoModel's playback settings and its play, pause and stop state from the server to
 * clients. On spawn, the server seeds three network variables from the model and subscribes to its
 * stop and pause events. Clients instead subscribe to changes in those variables and apply the
 * current values. In each FixedUpdate, the server pushes any changed settings. When the Animation
 * component starts playing, it sends a resume RPC if the clip is unchanged, or else a
 * play-by-index RPC. Despawn removes the subscriptions that spawn made on each side.
 */
using System.Linq;
using Unity.Netcode;
using UnityEngine;

namespace Evvavo.Types.EvvavoModel_cc40f198fdd24b7c94cac1455df48feb
{
    public class NetworkEvvavoModel : NetworkBehaviour
    {
        /// <summary>
        /// Only the server assigns these variables in this class; every client may read them.
        /// </summary>
        public NetworkVariable<EvvavoModel.AnimationPlayTypeOptions> SetPlayTypeOption = 
            new NetworkVariable<EvvavoModel.AnimationPlayTypeOptions>(EvvavoModel.AnimationPlayTypeOptions.Direct, 
                NetworkVariableReadPermission.Everyone);
        
        public NetworkVariable<EvvavoModel.LoopOptions> SetLoopOption = 
            new NetworkVariable<EvvavoModel.LoopOptions>(EvvavoModel.LoopOptions.Looped, 
                NetworkVariableReadPermission.Everyone);
        
        /// <summary>
        /// The starting 0 is replaced by the model's speed when the server spawns.
        /// </summary>
        public NetworkVariable<float> SetAnimationSpeed = 
            new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone);
        
        private EvvavoModel _targetBehaviour;

        public override void OnNetworkSpawn()
        {
            // Both sides need the EvvavoModel on the same GameObject, so it is fetched before the
            // server and client branches.
            _targetBehaviour = GetComponent<EvvavoModel>();

            if (IsServer)
            {
                SetPlayTypeOption.Value = _targetBehaviour.AnimationPlaybackMode;
                SetLoopOption.Value = _targetBehaviour.LoopMode;
                SetAnimationSpeed.Value = _targetBehaviour.AnimationSpeed;

                _targetBehaviour.AnimationStopped += OnStopped;
                _targetBehaviour.AnimationPaused += OnPaused;
            }
            else
            {
                SetPlayTypeOption.OnValueChanged += OnSetPlayTypeOptionChanged;
                SetLoopOption.OnValueChanged += OnSetLoopOptionChanged;
                SetAnimationSpeed.OnValueChanged += OnSetAnimationSpeedChanged;
                // These values are applied directly because OnValueChanged only covers later
                // changes.
                _targetBehaviour.AnimationPlaybackMode = SetPlayTypeOption.Value;
                _targetBehaviour.LoopMode = SetLoopOption.Value;
                _targetBehaviour.AnimationSpeed = SetAnimationSpeed.Value;
            }
        }

        /// <summary>
        /// The index is dropped; clients pause whatever they are playing.
        /// </summary>
        private void OnPaused(int index)
        {
            PauseClientRpc();
        }

        private void OnStopped(int index)
        {
            StopClientRpc();
        }

        private void OnSetPlayTypeOptionChanged(EvvavoModel.AnimationPlayTypeOptions oldValue, EvvavoModel.AnimationPlayTypeOptions newValue)
        {
            _targetBehaviour.AnimationPlaybackMode = newValue;
        }
        
        private void OnSetLoopOptionChanged(EvvavoModel.LoopOptions oldValue, EvvavoModel.LoopOptions newValue)
        {
            _targetBehaviour.LoopMode = newValue;
        }
        
        private void OnSetAnimationSpeedChanged(float oldValue, float newValue)
        {
            _targetBehaviour.AnimationSpeed = newValue;
        }

        /// <summary>
        /// _isPlaying holds the last play state seen by the server. _currentAnimationClip holds the
        /// last clip announced, which lets a resume be told apart from a new clip.
        /// </summary>
        private bool _isPlaying;
        private AnimationClip _currentAnimationClip;
        
        private void FixedUpdate()
        {
            if (!IsServer)
            {
                return;
            }

            if (SetPlayTypeOption.Value != _targetBehaviour.AnimationPlaybackMode)
            {
                SetPlayTypeOption.Value = _targetBehaviour.AnimationPlaybackMode;
            }
            
            if (SetLoopOption.Value != _targetBehaviour.LoopMode)
            {
                SetLoopOption.Value = _targetBehaviour.LoopMode;
            }
            
            // Speed is compared with a 0.001 tolerance, so 1.0 against 1.0005 sends nothing.
            if (Mathf.Abs(SetAnimationSpeed.Value - _targetBehaviour.AnimationSpeed) > 0.001f)
            {
                SetAnimationSpeed.Value = _targetBehaviour.AnimationSpeed;
            }
            
            // Acts only when the play state changes, not on every frame that it stays playing.
            if (_isPlaying != _targetBehaviour.Animation.isPlaying)
            {
                _isPlaying = _targetBehaviour.Animation.isPlaying;
                if (!_isPlaying) return; // a stop or pause goes out through its own event

                if (_isPlaying && _targetBehaviour.Animation.clip == _currentAnimationClip)
                {
                    PlayClientRpc();
                    return;
                }
                
                _currentAnimationClip = _targetBehaviour.Animation.clip;
                // Looks up the clip's index in the model's Animations entries; First throws if no
                // entry holds the clip, so any clip played must be listed there.
                var animationClipInfo = _targetBehaviour.Animations.Where(
                    animationClip => animationClip.Value == _currentAnimationClip);
                
                PlayClientRpc(animationClipInfo.First().Key);
            }
        }

        [ClientRpc]
        void PlayClientRpc()
        {
            if (IsServer) return; // the host plays already; playing again would restart it
            _targetBehaviour.PlayAnimation();
        }
        
        [ClientRpc]
        void PlayClientRpc(int index)
        {
            if (IsServer) return; // the host plays already; playing again would restart it
            _targetBehaviour.SetAnimationByIndex(index);
        }

        /// <summary>
        /// Unlike play, pause and stop also run on a host.
        /// </summary>
        [ClientRpc]
        void PauseClientRpc()
        {
            _targetBehaviour.PauseAnimation();
        }
        
        [ClientRpc]
        void StopClientRpc()
        {
            _targetBehaviour.StopAnimation();
        }

        /// <summary>
        /// Unsubscribes along the same server or client branch used at spawn.
        /// </summary>
        public override void OnNetworkDespawn()
        {
            if (IsServer)
            {
                _targetBehaviour.AnimationStopped -= OnStopped;
                _targetBehaviour.AnimationPaused -= OnPaused;
            }
            else
            {
                SetPlayTypeOption.OnValueChanged -= OnSetPlayTypeOptionChanged;
                SetLoopOption.OnValueChanged -= OnSetLoopOptionChanged;
                SetAnimationSpeed.OnValueChanged -= OnSetAnimationSpeedChanged;
            }
        }
    }
}
