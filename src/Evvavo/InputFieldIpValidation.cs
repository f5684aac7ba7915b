/*
 * Loads the saved host IP into the input field on Awake and attaches OnValidateInput to the field
 * only while this component is enabled.
 */
using TMPro;
using UnityEngine;

namespace Evvavo
{
	[RequireComponent(typeof(TMP_InputField))]
	public partial class InputFieldIpValidation : MonoBehaviour
	{
		/// <summary>
		/// PlayerPrefs key under which the host IP string is stored.
		/// </summary>
		public const string IpKey = "MULTIPLAYER_HOST_IP";
		
		private TMP_InputField _inputField;
		
		private void Awake()
		{
			_inputField = GetComponent<TMP_InputField>();

			if (PlayerPrefs.HasKey(IpKey))
			{
				_inputField.text = PlayerPrefs.GetString(IpKey);
			}
		}
		
		private void OnEnable()
		{
			_inputField.onValidateInput += OnValidateInput;
		}

		private void OnDisable()
		{
			_inputField.onValidateInput -= OnValidateInput;
		}
	}
}
