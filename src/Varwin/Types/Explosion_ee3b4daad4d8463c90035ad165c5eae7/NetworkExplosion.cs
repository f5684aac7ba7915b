/*
 * Keeps the clients' explosions in step with the server's: on the server, each Activated raised by
 * Play sends the type and fire setting by ClientRpc, and each client copies them into its
 * Explosion before playing it.
 */
using Unity.Netcode;

namespace Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7
{
    /// <summary>The server sends each explosion, with its type and fire setting, to the clients.</summary>
    public class NetworkExplosion : NetworkBehaviour
    {
        private Explosion _explosion;

        public override void OnNetworkSpawn()
        {
            _explosion = GetComponent<Explosion>();
            if (IsServer)
            {
                _explosion.Activated += OnActivated;
            }
        }

        /// <summary>
        /// A client's Play raises Activated too, but only the server subscribed, so nothing is sent
        /// back.
        /// </summary>
        private void OnActivated() => PlayClientRpc(_explosion.Type, _explosion.FirePresence);

        [ClientRpc]
        private void PlayClientRpc(ExplosionType type, ExplosionFirePresence firePresence)
        {
            // The host has already played it.
            if (IsServer)
            {
                return;
            }

            _explosion.SetExplosionType(type);
            _explosion.SetFirePresence(firePresence);
            _explosion.Play();
        }

        public override void OnNetworkDespawn()
        {
            if (IsServer)
            {
                _explosion.Activated -= OnActivated;
            }
        }
    }
}
