// Stand-in of Netcode's NetworkClient: one connected client.
namespace Unity.Netcode
{
    public class NetworkClient
    {
        public ulong ClientId;
    }
}
