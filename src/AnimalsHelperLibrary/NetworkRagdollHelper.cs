/*
 * Replicates a RagdollHelper's die and resurrect calls from the server to remote clients. Each
 * peer caches the sibling RagdollHelper at spawn, and only the server subscribes to its DieCalled
 * and ResurrectCalled events. Each event is sent as a ClientRpc that clients apply to their own
 * RagdollHelper. Despawn removes the server's subscriptions.
 */
using Unity.Netcode;

namespace AnimalsHelperLibrary
{
    public class NetworkRagdollHelper : NetworkBehaviour
    {
        #region Client->Server RPC



        #endregion

        #region Server->all-clients RPC


        [ClientRpc]
        private void ResurrectClientRpc()
        {
            // Ignores the call when networking has stopped. It also ignores it on the server,
            // including a host that receives ClientRpcs, because the call began on the server's
            // own RagdollHelper.
            if (NetworkManager == null || !NetworkManager.IsListening) return;
            if (IsServer) return;
            _targetBehaviour.Resurrect();
        }
        
        [ClientRpc]
        private void DieClientRpc()
        {
            if (NetworkManager == null || !NetworkManager.IsListening) return;
            if (IsServer) return;
            _targetBehaviour.Die();
        }

        #endregion

        #region NetworkVariables

        #endregion

        #region PrivateVariables

        private RagdollHelper _targetBehaviour;

        #endregion

        #region MonoBehaviour functions

        #endregion

        #region NetworkBehaviour functions

        public override void OnNetworkSpawn()
        {
            _targetBehaviour = GetComponent<RagdollHelper>();
            
            // Clients keep the cached reference for incoming RPCs but never subscribe to local
            // events.
            if (!IsServer) return;
            
            _targetBehaviour.DieCalled += OnDieCalled;
            _targetBehaviour.ResurrectCalled += OnResurrectCalled;
        }

        private void OnResurrectCalled()
        {
            ResurrectClientRpc();
        }

        private void OnDieCalled()
        {
            DieClientRpc();
        }
        
        public override void OnNetworkDespawn()
        {
            // This mirrors OnNetworkSpawn, where only the server subscribed.
            if (!IsServer) return;
            _targetBehaviour.DieCalled -= OnDieCalled;
            _targetBehaviour.ResurrectCalled -= OnResurrectCalled;
        }

        #endregion

    }
}
