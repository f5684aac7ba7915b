using System.Collections;

namespace Evvavo
{
    /// <summary>
    /// A property's value, or for resources the guid (or guids, for a list) of what it shows.
    /// </summary>
    public class InspectorPropertyValue
    {
        public object Value;
        public string ResourceGuid;
        public IList ResourceGuids;
    }
}
