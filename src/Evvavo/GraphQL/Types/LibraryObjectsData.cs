using System.Collections.Generic;
using Evvavo.Data;

namespace Evvavo.GraphQL.Types
{
    /// <summary>
    /// The answer to the libraryObjects query: {"data": {"libraryObjects": {...}}}.
    /// </summary>
    public class LibraryObjectsData
    {
        public class LibraryObjectResponseData
        {
            public class LibraryObjects
            {
                public List<Edge<PrefabObject>> edges;
                public PageInfo pageInfo;
            }
        }
    }
}
