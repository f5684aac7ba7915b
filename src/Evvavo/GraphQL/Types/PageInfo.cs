namespace Evvavo.GraphQL.Types
{
    /// <summary>
    /// endCursor is what a query's "after" takes to get the next page.
    /// </summary>
    public class PageInfo
    {
        public string endCursor;
    }
}
