/*
 * Mirrors an EvvavoImage's sorting order over Netcode. The server polls its local value each fixed
 * tick and publishes changes through a NetworkVariable. Clients apply each received value to their
 * own EvvavoImage.
 */
using System;
using Unity.Netcode;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Evvavo.Types.EvvavoImage_a04929dca29d4babbbd1fb979d93af47
{
	public class NetworkEvvavoImage : NetworkBehaviour
	{
		private EvvavoImage _targetBehaviour;

		public NetworkVariable<int> SortingOrder = new NetworkVariable<int>();

		public override void OnNetworkSpawn()
		{
			_targetBehaviour = GetComponent<EvvavoImage>();

			if (IsServer)
			{
				SortingOrder.Value = _targetBehaviour.SortingOrder;
			}
			else
			{
				// The client subscribes before copying the current value, so it starts in sync and
				// then follows each later change.
				SortingOrder.OnValueChanged += OnSortingOrderChanged;
				_targetBehaviour.SortingOrder = SortingOrder.Value;
			}
		}

		private void OnSortingOrderChanged(int oldValue, int newValue)
		{
			_targetBehaviour.SortingOrder = newValue;
		}

		private void FixedUpdate()
		{
			if (!IsServer)
			{
				return;
			}

			if (SortingOrder.Value != _targetBehaviour.SortingOrder)
			{
				SortingOrder.Value = _targetBehaviour.SortingOrder;
			}
		}

		/// <summary>
		/// Only clients subscribed in OnNetworkSpawn, so only clients unsubscribe here.
		/// </summary>
		public override void OnNetworkDespawn()
		{
			if (IsServer)
			{
				return;
			}

			SortingOrder.OnValueChanged -= OnSortingOrderChanged;
		}
	}
}
