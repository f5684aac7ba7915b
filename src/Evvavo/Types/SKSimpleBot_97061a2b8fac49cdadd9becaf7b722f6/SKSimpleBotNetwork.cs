/*
 * Mirrors a bot's motion settings from the server to clients. On the server, each physics step
 * copies rotation, forward, both speeds and the circuit flag from the sibling SKSimpleBot into
 * network variables, rewriting a float only when it has drifted past a small tolerance. On
 * clients, spawn hooks change handlers that push each new value onto the local bot, and destroy
 * unhooks them. The bot reference is looked up in OnNetworkSpawn, and FixedUpdate reads it from
 * there.
 */
namespace Evvavo.Types.SKSimpleBot_97061a2b8fac49cdadd9becaf7b722f6
{
    public class SKSimpleBotNetwork : Unity.Netcode.NetworkBehaviour
    {
        /// <summary>
        /// Float changes no larger than this are not rewritten. For example, a Rotation move from
        /// 10.0 to 10.0005 is skipped, while a move from 10.0 to 10.002 is written.
        /// </summary>
        private const float FloatTolerance = 0.001f;
        private SKSimpleBot _simpleBot;

        private void FixedUpdate()
        {
            // Only the server writes these variables, which matches their Server write permission.
            // Clients pick up new values through the change handlers instead.
            if (!IsServer)
            { 
                return;
            }
        
            if (UnityEngine.Mathf.Abs(Rotation.Value - _simpleBot.Rotation) > FloatTolerance)
            {
                Rotation.Value = _simpleBot.Rotation;
            }
        
            if (UnityEngine.Mathf.Abs(Forward.Value - _simpleBot.Forward) > FloatTolerance)
            {
                Forward.Value = _simpleBot.Forward;
            }

            if (UnityEngine.Mathf.Abs(MovementSpeed.Value - _simpleBot.MovementSpeed) > FloatTolerance)
            {
                MovementSpeed.Value = _simpleBot.MovementSpeed;
            }

            if (UnityEngine.Mathf.Abs(RotationSpeed.Value - _simpleBot.RotationSpeed) > FloatTolerance)
            {
                RotationSpeed.Value = _simpleBot.RotationSpeed;
            }
            
            // The bool needs no tolerance, so it is compared directly.
            if (IsCircuit.Value != _simpleBot.IsCircuit)
            {
                IsCircuit.Value = _simpleBot.IsCircuit;
            }
        }

        public override void OnNetworkSpawn()
        {
            _simpleBot = GetComponent<SKSimpleBot>();
            // The server seeds the variables from its bot and registers no handlers. Its own
            // writes therefore never feed back onto its bot.
            if (IsServer)
            {
                Rotation.Value = _simpleBot.Rotation;
                Forward.Value = _simpleBot.Forward;
                MovementSpeed.Value = _simpleBot.MovementSpeed;
                RotationSpeed.Value = _simpleBot.RotationSpeed;
                IsCircuit.Value = _simpleBot.IsCircuit;

                return;
            }
            
            // These handlers keep the client's bot in step with every later server write.
            Rotation.OnValueChanged += OnRotationChanged;
            Forward.OnValueChanged += OnForwardChanged;
            MovementSpeed.OnValueChanged += OnMovementSpeedChanged;
            RotationSpeed.OnValueChanged += OnRotationSpeedChanged;
            IsCircuit.OnValueChanged += OnCircuitChanged;

            // Values synced at spawn raise no change event, so copy them onto the local bot now.
            _simpleBot.Rotation = Rotation.Value;
            _simpleBot.Forward = Forward.Value;
            _simpleBot.MovementSpeed = MovementSpeed.Value;
            _simpleBot.RotationSpeed = RotationSpeed.Value;
            _simpleBot.IsCircuit = IsCircuit.Value;
        }

        /// <summary>
        /// Runs only on clients, because only clients subscribe in OnNetworkSpawn.
        /// </summary>
        private void OnCircuitChanged(bool previousValue, bool newValue)
        {
            _simpleBot.IsCircuit = newValue;
        }

        public override void OnDestroy()
        {
            // The server subscribed nothing in OnNetworkSpawn, so it has nothing to remove here.
            if (IsServer)
            {
                return;
            }
            
            // Removes each handler that OnNetworkSpawn added on clients.
            Rotation.OnValueChanged -= OnRotationChanged;
            Forward.OnValueChanged -= OnForwardChanged;
            MovementSpeed.OnValueChanged -= OnMovementSpeedChanged;
            RotationSpeed.OnValueChanged -= OnRotationSpeedChanged;
            IsCircuit.OnValueChanged -= OnCircuitChanged;
        }
        
        private void OnRotationChanged(float oldValue, float newValue)
        {
            _simpleBot.Rotation = newValue;
        }

        private void OnForwardChanged(float oldValue, float newValue)
        {
            _simpleBot.Forward = newValue;
        }

        private void OnMovementSpeedChanged(float oldValue, float newValue)
        {
            _simpleBot.MovementSpeed = newValue;
        }

        private void OnRotationSpeedChanged(float oldValue, float newValue)
        {
            _simpleBot.RotationSpeed = newValue;
        }

        /// <summary>
        /// All five variables can be read by everyone but written only by the server. They hold 0
        /// or false until the server seeds them at spawn.
        /// </summary>
        public Unity.Netcode.NetworkVariable<float> Rotation = new Unity.Netcode.NetworkVariable<float>(0f, Unity.Netcode.NetworkVariableReadPermission.Everyone, Unity.Netcode.NetworkVariableWritePermission.Server);
        public Unity.Netcode.NetworkVariable<float> Forward = new Unity.Netcode.NetworkVariable<float>(0f, Unity.Netcode.NetworkVariableReadPermission.Everyone, Unity.Netcode.NetworkVariableWritePermission.Server);
        public Unity.Netcode.NetworkVariable<float> MovementSpeed = new Unity.Netcode.NetworkVariable<float>(0f, Unity.Netcode.NetworkVariableReadPermission.Everyone, Unity.Netcode.NetworkVariableWritePermission.Server);
        public Unity.Netcode.NetworkVariable<float> RotationSpeed = new Unity.Netcode.NetworkVariable<float>(0f, Unity.Netcode.NetworkVariableReadPermission.Everyone, Unity.Netcode.NetworkVariableWritePermission.Server);
        public Unity.Netcode.NetworkVariable<bool> IsCircuit = new Unity.Netcode.NetworkVariable<bool>(false, Unity.Netcode.NetworkVariableReadPermission.Everyone, Unity.Netcode.NetworkVariableWritePermission.Server);
    }
}
