using Unity.Netcode;

namespace Varwin.Types.VSmile_8997586d1eaa4c4d9c845cde69630a07
{
    public partial class NetworkVSmile
    {
        [ClientRpc]
        private void SetSmileStateClientRpc(VSmile.SmileState state)
        {
            // The host's face already shows the state it sent.
            if (IsServer)
            {
                return;
            }

            _smileState = state;
            StartCoroutine(_targetBehaviour.SetSmileState(state));
        }
    }
}
