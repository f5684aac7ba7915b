/*
 * Wraps one node of a paged GraphQL connection's edge list.
 */
namespace Evvavo.GraphQL.Types
{
    public class Edge<T>
    {
        public T Node;
    }
}
