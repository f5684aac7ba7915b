// Stand-in of Netcode's NetworkConfig: the settings a NetworkManager runs with.
namespace Unity.Netcode
{
    public class NetworkConfig
    {
        public NetworkTransport NetworkTransport;
    }
}
