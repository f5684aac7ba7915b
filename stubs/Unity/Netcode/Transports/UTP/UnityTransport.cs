// Stand-in of Netcode's UnityTransport: keeps the connection address; nothing is sent.
namespace Unity.Netcode.Transports.UTP
{
    public class UnityTransport : NetworkTransport
    {
        public ConnectionAddressData ConnectionData = new ConnectionAddressData { Address = "127.0.0.1", Port = 7777 };

        public struct ConnectionAddressData
        {
            public string Address;
            public ushort Port;
        }
    }
}
