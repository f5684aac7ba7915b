using Evvavo.Data.ServerData;

namespace Evvavo.Data
{
    /// <summary>
    /// A resource loaded into the project.
    /// </summary>
    public class ResourceObject
    {
        public ResourceDto Data;
    }
}
