// Stand-in of Netcode's NetworkVariableWritePermission.
namespace Unity.Netcode
{
    public enum NetworkVariableWritePermission
    {
        Server,
        Owner
    }
}
