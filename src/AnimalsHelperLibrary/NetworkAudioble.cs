/*
 * Mirrors an Audioble component's sound calls from the server to remote clients. Each peer caches
 * the sibling Audioble at spawn, but only the server subscribes to its play and stop events; each
 * handler sends a matching ClientRpc, and each client repeats the call on its own Audioble.
 */
using Unity.Netcode;

namespace AnimalsHelperLibrary
{
    public partial class NetworkAudioble : NetworkBehaviour
    {
        #region Client->Server RPC



        #endregion

        #region Server->all-clients RPC


        [ClientRpc]
        private void StopClientRpc()
        {
            // Drops the call when networking is not running.
            if (NetworkManager == null || !NetworkManager.IsListening) return;
            // A host also receives ClientRpcs, but the call came from the server's own Audioble,
            // so only remote clients act on it.
            if (IsServer) return;
            _targetBehaviour.StopAudio();
        }

        #endregion

        #region NetworkVariables

        #endregion

        #region PrivateVariables

        private Audioble _targetBehaviour;

        #endregion

        #region NetworkBehaviour functions

        public override void OnNetworkSpawn()
        {
            _targetBehaviour = GetComponent<Audioble>();
            
            // Clients still need the cached reference for incoming RPCs, but only the server
            // listens to local events.
            if (!IsServer) return;
            
            _targetBehaviour.PlayOneShootCalled += OnPlayOneShootCalled;
            _targetBehaviour.PlayLoopedCalled += OnPlayLoopedCalled;
            _targetBehaviour.StopCalled += OnStopCalled;
        }

        private void OnStopCalled()
        {
            StopClientRpc();
        }

        private void OnPlayLoopedCalled(AnimalSoundType type)
        {
            PlayLoopedClientRpc(type);
        }

        private void OnPlayOneShootCalled(AnimalSoundType type)
        {
            PlayOneShootClientRpc(type);
        }
        
        public override void OnNetworkDespawn()
        {
            // Only the server subscribed in OnNetworkSpawn, so only the server has handlers to
            // remove.
            if (!IsServer) return;
            _targetBehaviour.PlayOneShootCalled -= OnPlayOneShootCalled;
            _targetBehaviour.PlayLoopedCalled -= OnPlayLoopedCalled;
            _targetBehaviour.StopCalled -= OnStopCalled;
        }

        #endregion

    }
}
