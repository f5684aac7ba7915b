/*
 * Keeps five particle settings of a sibling Bubbles component in step across the network, with the
 * server as the only writer. At spawn the server seeds the network variables from its Bubbles,
 * while each client copies their current values into its own Bubbles and subscribes to change
 * events. On every FixedUpdate the server pushes any setting that has moved past a small
 * tolerance. The client change handlers then copy each new value into Bubbles, and OnDestroy
 * removes those handlers.
 */
using Unity.Netcode;
using UnityEngine;

namespace Evvavo.Types.Bubbles_8df511c848624b76b103457a76c61ac8
{
  public class NetworkBubbles : NetworkBehaviour
  {
    /// <summary>
    /// Every client can read these variables, but only the server may write them, so all changes
    /// flow from the server's Bubbles.
    /// </summary>
    public NetworkVariable<float> ParticlesAmount = new NetworkVariable<float>(0,
      NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

    public NetworkVariable<float> EmissionRadius = new NetworkVariable<float>(0,
      NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

    public NetworkVariable<float> StartSize = new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone,
      NetworkVariableWritePermission.Server);

    public NetworkVariable<float> ParticlesLifetime = new NetworkVariable<float>(0,
      NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

    public NetworkVariable<Color> Color = new NetworkVariable<Color>(new Color(),
      NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

    /// <summary>
    /// This is found on the same GameObject at spawn, and every later method uses it, so a Bubbles
    /// component must be present before the object spawns.
    /// </summary>
    private Bubbles _targetBehaviour;

    public override void OnNetworkSpawn()
    {
      _targetBehaviour = GetComponent<Bubbles>();

      if (IsServer)
      {
        ParticlesAmount.Value = _targetBehaviour.ParticlesAmount;
        EmissionRadius.Value = _targetBehaviour.EmissionRadius;
        StartSize.Value = _targetBehaviour.StartSize;
        ParticlesLifetime.Value = _targetBehaviour.ParticlesLifetime;
        Color.Value = _targetBehaviour.Color;
      }
      else
      {
        // Clients apply the current values carried by the spawn payload, then listen for changes;
        // the handlers run only for later writes, not for the initial state.
        _targetBehaviour.ParticlesAmount = ParticlesAmount.Value;
        _targetBehaviour.EmissionRadius = EmissionRadius.Value;
        _targetBehaviour.StartSize = StartSize.Value;
        _targetBehaviour.ParticlesLifetime = ParticlesLifetime.Value;
        _targetBehaviour.Color = Color.Value;
        ParticlesAmount.OnValueChanged += OnParticlesAmountChanged;
        EmissionRadius.OnValueChanged += OnEmissionRadiusChanged;
        StartSize.OnValueChanged += OnStartSizeChanged;
        ParticlesLifetime.OnValueChanged += OnParticlesLifetimeChanged;
        Color.OnValueChanged += OnColorChanged;
      }
    }

    /// <summary>
    /// Each handler ignores the previous value and copies the new one straight into the matching
    /// Bubbles field.
    /// </summary>
    void OnColorChanged(Color previousValue, Color newValue)
    {
      _targetBehaviour.Color = newValue;
    }

    void OnParticlesAmountChanged(float oldValue, float newValue)
    {
      _targetBehaviour.ParticlesAmount = newValue;
    }

    void OnEmissionRadiusChanged(float oldValue, float newValue)
    {
      _targetBehaviour.EmissionRadius = newValue;
    }

    void OnStartSizeChanged(float oldValue, float newValue)
    {
      _targetBehaviour.StartSize = newValue;
    }

    void OnParticlesLifetimeChanged(float oldValue, float newValue)
    {
      _targetBehaviour.ParticlesLifetime = newValue;
    }

    private void FixedUpdate()
    {
      // Clients only receive values, so only the server compares and sends.
      if (!IsServer)
        return;

      // The 0.001 tolerance stops tiny float drift from being sent each tick. For example, a sent
      // value of 5.0 against a local 5.0005 stays put, while 5.002 is sent.
      if (Mathf.Abs(ParticlesAmount.Value - _targetBehaviour.ParticlesAmount) > 0.001f)
      {
        ParticlesAmount.Value = _targetBehaviour.ParticlesAmount;
      }

      if (Mathf.Abs(EmissionRadius.Value - _targetBehaviour.EmissionRadius) > 0.001f)
      {
        EmissionRadius.Value = _targetBehaviour.EmissionRadius;
      }

      if (Mathf.Abs(StartSize.Value - _targetBehaviour.StartSize) > 0.001f)
      {
        StartSize.Value = _targetBehaviour.StartSize;
      }

      if (Mathf.Abs(ParticlesLifetime.Value - _targetBehaviour.ParticlesLifetime) > 0.001f)
      {
        ParticlesLifetime.Value = _targetBehaviour.ParticlesLifetime;
      }

      // Colours are compared channel by channel through IsEqual, using the same tolerance as the
      // floats.
      if (!IsEqual(Color.Value, _targetBehaviour.Color))
      {
        Color.Value = _targetBehaviour.Color;
      }
    }

    /// <summary>
    /// Returns true only when all of r, g, b and a lie within 0.001 of each other. For example, r
    /// of 0.5 against 0.5008 still counts as equal.
    /// </summary>
    private bool IsEqual(Color first, Color second)
    {
      var isRedEqual = Mathf.Abs(first.r - second.r) < 0.001f;
      var isGreenEqual = Mathf.Abs(first.g - second.g) < 0.001f;
      var isBlueEqual = Mathf.Abs(first.b - second.b) < 0.001f;
      var isAlphaEqual = Mathf.Abs(first.a - second.a) < 0.001f;

      return isRedEqual && isGreenEqual && isBlueEqual && isAlphaEqual;
    }

    public override void OnDestroy()
    {
      // Only clients subscribed in OnNetworkSpawn, so the server has nothing to remove.
      if (IsServer)
        return;

      ParticlesAmount.OnValueChanged -= OnParticlesAmountChanged;
      EmissionRadius.OnValueChanged -= OnEmissionRadiusChanged;
      StartSize.OnValueChanged -= OnStartSizeChanged;
      ParticlesLifetime.OnValueChanged -= OnParticlesLifetimeChanged;
      Color.OnValueChanged -= OnColorChanged;
    }
  }
}
