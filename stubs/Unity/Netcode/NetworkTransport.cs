// Stand-in of Netcode's NetworkTransport: the base of the transports.
using UnityEngine;

namespace Unity.Netcode
{
    public abstract class NetworkTransport : MonoBehaviour
    {
    }
}
