// Stand-in of Netcode's NetworkVariableBase: the permissions every network variable has.
namespace Unity.Netcode
{
    /// <summary>
    /// Keeps only the two permissions; Netcode's base also tracks dirtiness and serializes values.
    /// </summary>
    public abstract class NetworkVariableBase
    {
        public const NetworkVariableReadPermission DefaultReadPerm = NetworkVariableReadPermission.Everyone;
        public const NetworkVariableWritePermission DefaultWritePerm = NetworkVariableWritePermission.Server;

        public readonly NetworkVariableReadPermission ReadPerm;
        public readonly NetworkVariableWritePermission WritePerm;

        protected NetworkVariableBase(NetworkVariableReadPermission readPerm, NetworkVariableWritePermission writePerm)
        {
            ReadPerm = readPerm;
            WritePerm = writePerm;
        }
    }
}
