namespace Evvavo.Data
{
    /// <summary>
    /// An object that a spawned object's prefab holds inside it, with its own instance id.
    /// </summary>
    public class VirtualObjectInfo
    {
        public int InstanceId;
    }
}
