using Unity.Netcode;

namespace AnimalsHelperLibrary
{
    public partial class NetworkAudioble
    {
        /// <summary>
        /// The host is also a client and already played the sound when the call raised its event.
        /// </summary>
        [ClientRpc]
        private void PlayOneShootClientRpc(AnimalSoundType type)
        {
            if (NetworkManager == null || !NetworkManager.IsListening) return;
            if (IsServer) return;
            _targetBehaviour.PlayOneShoot(type);
        }

        [ClientRpc]
        private void PlayLoopedClientRpc(AnimalSoundType type)
        {
            if (NetworkManager == null || !NetworkManager.IsListening) return;
            if (IsServer) return;
            _targetBehaviour.PlayLooped(type);
        }
    }
}
