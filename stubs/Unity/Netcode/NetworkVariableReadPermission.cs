// Stand-in of Netcode's NetworkVariableReadPermission.
namespace Unity.Netcode
{
    public enum NetworkVariableReadPermission
    {
        Everyone,
        Owner
    }
}
