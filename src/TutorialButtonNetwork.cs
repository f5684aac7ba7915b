/*
 * Keeps a TutorialButton's pressed state in step across the network: the server copies its button
 * into a replicated bool each physics tick, and clients apply that bool to their own button on
 * spawn and on every change.
 */
using UnityEngine;
using Unity.Netcode;
using Varwin.PlatformAdapter;
using Varwin.Types.TutorialButton_eb5da3802fc64af68235a9d8de7987df;

public class TutorialButtonNetwork: NetworkBehaviour
{
	public NetworkVariable<bool> IsPressed = new NetworkVariable<bool>();
	TutorialButton _tutorialButton;

	public override void OnNetworkSpawn()
	{
		_tutorialButton = GetComponent<TutorialButton>();
		if (IsServer)
		{
			IsPressed.Value = _tutorialButton.IsPressed;
		}	
		else
		{
			IsPressed.OnValueChanged += OnPressedChanged;
			_tutorialButton.IsPressed = IsPressed.Value;
		}
	}

	public override void OnDestroy()
    {
        IsPressed.OnValueChanged -= OnPressedChanged;
    }
	void FixedUpdate()
	{
		if (!IsServer)
		{
			return;
		}
		// The value is written only when the button's state differs from it.
		if (IsPressed.Value != _tutorialButton.IsPressed)
		{
			IsPressed.Value = _tutorialButton.IsPressed;
		}
	}
	void OnPressedChanged(bool oldValue, bool newValue)
	{
		_tutorialButton.IsPressed = newValue;
	}
}
