/*
 * One page of resources: their edges and the next page's cursor.
 */
using System.Collections.Generic;
using Evvavo.Data.ServerData;

namespace Evvavo.GraphQL.Types
{
    public class Resources
    {
        public List<Edge<ResourceDto>> edges;
        public PageInfo PageInfo;
    }
}
