// Stand-in of Netcode's ClientRpcAttribute: in one process the marked method runs where it is called.
using System;

namespace Unity.Netcode
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ClientRpcAttribute : Attribute
    {
    }
}
