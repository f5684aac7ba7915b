/*
 * Mirrors a Sparks component's colour tint and its play and stop calls from the server to clients.
 * On spawn, the server seeds the networked colour and forwards Play and Stop events as client
 * RPCs. Clients adopt the colour and follow its later changes. The server polls the tint every
 * physics step and publishes changes beyond a small tolerance.
 */
#pragma warning disable 0162 // disable unreachable code warning

#pragma warning disable 0414 // disable assigned but its value is never used

#pragma warning disable 0067 // disable unused events

namespace Varwin.Types.Sparks_d244709673014cc599addf1eeb600025
{
	using Unity.Netcode;
	using UnityEngine;

	public class NetworkSparks : Unity.Netcode.NetworkBehaviour
	{
		
		public NetworkVariable<Color> Color = new(default,  NetworkVariableBase.DefaultReadPerm,  NetworkVariableBase.DefaultWritePerm);

		private Sparks _targetBehaviour;

		
		public override void OnNetworkSpawn()
		{
			_targetBehaviour = GetComponent<Sparks>();
			if (this.IsServer)
			{
				Color.Value = _targetBehaviour.ColorTint;
				_targetBehaviour.PlayCalled += OnPlayCalled;
				_targetBehaviour.StopCalled += OnStopCalled;
			}
			else
			{
				Color.OnValueChanged += OnColorValueChanged;
				// Applies the value already received at spawn, because OnValueChanged reports only
				// later changes.
				_targetBehaviour.ColorTint = Color.Value;
			}
		}		
		
		private void OnStopCalled() => StopClientRpc();
		
		private void OnPlayCalled() => PlayClientRpc();

		[ClientRpc]
		private void PlayClientRpc()		
		{
			// A host also runs client RPCs; skipping here avoids replaying what the server already
			// triggered.
			if (IsServer)
			{
			}
			else
			{
				_targetBehaviour.Play();
			}
		}

		[ClientRpc]
		private void StopClientRpc()		
		{
			if (IsServer)
			{
			}
			else
			{
				_targetBehaviour.Stop();
			}
		}		
		
		private void OnColorValueChanged(Color previousValue, Color newValue)
		{
			_targetBehaviour.ColorTint = newValue;
		}
		
		private void FixedUpdate()
		{
			if (!IsServer)
			{
				return;
			}

			
			// The tolerance stops float noise from rewriting the variable each step; r 0.5 against
			// 0.5004 counts as equal.
			if (!IsEqual(_targetBehaviour.ColorTint, Color.Value))
			{
				Color.Value = _targetBehaviour.ColorTint;
			}
		}
		
		private bool IsEqual(Color first, Color second)
		{
			var r = Mathf.Abs(first.r - second.r) < 0.001f;
			var g = Mathf.Abs(first.g - second.g) < 0.001f;
			var b = Mathf.Abs(first.b - second.b) < 0.001f;
			var a = Mathf.Abs(first.a - second.a) < 0.001f;
			
			return r & g & b & a;
		}
		
		public override void OnDestroy()
		{
			// Unsubscribes along the same server/client split used when subscribing in
			// OnNetworkSpawn.
			if (this.IsServer)
			{
				_targetBehaviour.PlayCalled -= OnPlayCalled;
				_targetBehaviour.StopCalled -= OnStopCalled;
			}
			else
			{
				Color.OnValueChanged -= OnColorValueChanged;
			}
		}
	}
}
