/*
 * Mirrors an EvvavoAudio component on the same object to clients through Netcode. The server
 * copies the looped option, volume and speed into network variables at spawn and on each
 * FixedUpdate, and clients apply changes through OnValueChanged handlers. Play, pause, stop, mute
 * and time jumps are sent as client RPCs when the server sees a change since the previous fixed
 * step. Client handlers are added at spawn and removed at despawn.
 */
using Unity.Netcode;
using UnityEngine;
using Evvavo.Types.EvvavoAudio_5224d1b14af24efa86f01b8fcc1065c3;
namespace Evvavo.Types.EvvavoAudio_5224d1b14af24efa86f01b8fcc1065c3
{
	public class NetworkEvvavoAudio : NetworkBehaviour
	{
		private EvvavoAudio _targetBehaviour;
		private bool _isPlaying;
		private bool _isMuted;
		private double _time;
		public override void OnNetworkSpawn()
		{
			_targetBehaviour = GetComponent<EvvavoAudio>();
			if (IsServer)
			{
				SetLoopedOption.Value = _targetBehaviour.SetLoopedOption;
				Volume.Value = _targetBehaviour.Volume;
				Speed.Value = _targetBehaviour.Speed;
			}
			else
			{
				// Clients subscribe first, then copy the current values, so state set before this
				// client spawned is applied even though no change event fires for it.
				SetLoopedOption.OnValueChanged += OnSetLoopedOptionChanged;
				Volume.OnValueChanged += OnVolumeChanged;
				Speed.OnValueChanged += OnSpeedChanged;
				_targetBehaviour.SetLoopedOption = SetLoopedOption.Value;
				_targetBehaviour.Volume = Volume.Value;
				_targetBehaviour.Speed = Speed.Value;
			}
		}
		private void OnSetLoopedOptionChanged(EvvavoAudio.SetLoopedOptions oldValue, EvvavoAudio.SetLoopedOptions newValue)
		{
			_targetBehaviour.SetLoopedOption = newValue;
		}
		private void OnVolumeChanged(float oldValue, float newValue)
		{
			_targetBehaviour.Volume = newValue;
		}
		private void OnSpeedChanged(float oldValue, float newValue)
		{
			_targetBehaviour.Speed = newValue;
		}
		private void FixedUpdate()
		{
			if (!IsServer)
			{
				return;
			}
			if (SetLoopedOption.Value != _targetBehaviour.SetLoopedOption)
			{
				SetLoopedOption.Value = _targetBehaviour.SetLoopedOption;
			}
			// The 0.001 tolerance keeps tiny float differences from causing a network write on
			// every fixed step.
			if (Mathf.Abs(Volume.Value - _targetBehaviour.Volume) > 0.001f)
			{
				Volume.Value = _targetBehaviour.Volume;
			}
			if (Mathf.Abs(Speed.Value - _targetBehaviour.Speed) > 0.001f)
			{
				Speed.Value = _targetBehaviour.Speed;
			}
			// _isPlaying starts false, so the first step where the server's audio plays sends a
			// Play.
			if (_isPlaying != _targetBehaviour.IsPlaying())
			{
				_isPlaying = _targetBehaviour.IsPlaying();
				if (_isPlaying)
				{
					PlayClientRpc();
				}
				else if (_targetBehaviour.IsPaused())
				{
					PauseClientRpc();
				}
				else
				{
					StopClientRpc();
				}
			}
			if (_isMuted != _targetBehaviour.IsMuted)
			{
				_isMuted = _targetBehaviour.IsMuted;
				SetMutedClientRpc(_isMuted);
			}
			// _time is the previous step's CurrentTime, so a jump from 10.0 to 30.0 gives 20.0 >
			// 0.5 and is sent as a seek.
			if (Mathf.Abs((float)(_time - _targetBehaviour.CurrentTime)) > 0.5f)
			{
				SeekClientRpc((float)_targetBehaviour.CurrentTime);
			}
			_time = _targetBehaviour.CurrentTime;
		}
		[ClientRpc]
		private void PlayClientRpc()
		{
			if (IsServer) return; // the host plays already; playing again would restart it
			StartCoroutine(_targetBehaviour.PlaySound());
		}
		[ClientRpc]
		private void PauseClientRpc()
		{
			_targetBehaviour.Pause();
		}
		[ClientRpc]
		private void StopClientRpc()
		{
			_targetBehaviour.Stop();
		}
		[ClientRpc]
		private void SeekClientRpc(float time)
		{
			_targetBehaviour.Seek(time);
		}
		[ClientRpc]
		private void SetMutedClientRpc(bool value)
		{
			_targetBehaviour.IsMuted = value;
		}
		public override void OnNetworkDespawn()
		{
			if (!IsServer)
			{
				SetLoopedOption.OnValueChanged -= OnSetLoopedOptionChanged;
				Volume.OnValueChanged -= OnVolumeChanged;
				Speed.OnValueChanged -= OnSpeedChanged;
			}
		}
		/// <summary>
		/// The server overwrites these starting values with the component's own settings at spawn.
		/// </summary>
		public NetworkVariable<EvvavoAudio.SetLoopedOptions> SetLoopedOption = new NetworkVariable<EvvavoAudio.SetLoopedOptions>(EvvavoAudio.SetLoopedOptions.Looped, NetworkVariableReadPermission.Everyone);
		public NetworkVariable<float> Volume = new NetworkVariable<float>(0f, NetworkVariableReadPermission.Everyone);
		public NetworkVariable<float> Speed = new NetworkVariable<float>(0f, NetworkVariableReadPermission.Everyone);
	}
}
