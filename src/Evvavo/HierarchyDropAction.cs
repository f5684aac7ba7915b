namespace Evvavo
{
    /// <summary>
    /// Where objects dropped on another object in the hierarchy go.
    /// </summary>
    public enum HierarchyDropAction
    {
        SetLastChild,
        SetNextSibling,
        SetPrevSibling
    }
}
