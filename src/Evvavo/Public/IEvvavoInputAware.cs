namespace Evvavo.Public
{
    /// <summary>
    /// The mark of a component that takes the platform's input.
    /// </summary>
    public interface IEvvavoInputAware
    {
    }
}
