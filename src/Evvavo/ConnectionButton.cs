/*
 * Enables the button only while the IP field holds four dot-separated digit groups with an
 * optional port, and starts a client connection on click or Enter release. Field change events
 * keep the button's state in step with the text. A click saves the text, shows the connecting
 * screen and hands the address to the network manager.
 */
using System;
using TMPro;
using Unity.Netcode;
using Unity.Netcode.Transports.UTP;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Evvavo.Multiplayer;

namespace Evvavo
{
	[RequireComponent(typeof(Button))]
	public class ConnectionButton : MonoBehaviour, IPointerClickHandler
	{
		[SerializeField] private TMP_InputField _ipInputField;
		[SerializeField] private GameObject _connectionScreen;
		
		private ConnectingToServerScreen _connectingToServerScreen;
		private Button _button;
		
		private void Awake()
		{
			_button = GetComponent<Button>();
			_connectingToServerScreen = _connectionScreen.GetComponent<ConnectingToServerScreen>();

			// Sets the button state for the text already in the field, since the change listener
			// only reports later edits.
			OnValueChanged(_ipInputField.text);
		}
		
		private void OnEnable()
		{
			// This is paired with the removal in OnDisable, so the listener is registered once per
			// enable.
			_ipInputField.onValueChanged.AddListener(OnValueChanged);
		}

		private void OnDisable()
		{
			_ipInputField.onValueChanged.RemoveListener(OnValueChanged);
		}

		private void Update()
		{
			// Enter is ignored while a connection attempt is running, so it cannot start a second
			// one.
			if (_connectingToServerScreen.IsConnectingToHost)
			{
				return;
			}

			if (Input.GetKeyUp(KeyCode.Return) ||
			    Input.GetKeyUp(KeyCode.KeypadEnter))
			{
				if (IsValidIp(_ipInputField.text))
				{
					// Null is passed because OnPointerClick never reads the event data.
					OnPointerClick(null);
				}
			}
		}

		private void OnValueChanged(string ip)
		{
			_button.interactable = IsValidIp(ip);
		}
		
		private bool IsValidIp(string ip)
		{
			return System.Text.RegularExpressions.Regex.IsMatch(ip, @"^(?:[0-9]{1,3}\.){3}[0-9]{1,3}(:\d{1,6})?$");
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			PlayerPrefs.SetString(InputFieldIpValidation.IpKey, _ipInputField.text);
			_connectionScreen.SetActive(true);
			Connect(_ipInputField.text);
		}

		private void Connect(string enteredAddress)
		{
			string ip = string.Empty;

			if (enteredAddress.Contains(":"))
			{
				string[] splittedAddress = enteredAddress.Split(':');
				ip = splittedAddress[0];

				// A port the regex allows but ushort cannot hold, such as 70000, fails to parse,
				// so the transport keeps its current port.
				if (ushort.TryParse(splittedAddress[1], out ushort port))
				{
					var unityTransportConfig = NetworkManager.Singleton.NetworkConfig.NetworkTransport as UnityTransport;
					// The port goes on the transport before ConnectToHost receives the address
					// without its port.
					unityTransportConfig.ConnectionData.Port = port;
				}
			}
			else
			{
				ip = enteredAddress;
			}

			var evvavoManager = NetworkManager.Singleton as EvvavoNetworkManager;
			evvavoManager.ConnectToHost(ip);
		}
	}
}
