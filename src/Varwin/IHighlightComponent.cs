namespace Varwin
{
    /// <summary>A highlight effect that a highlighter may switch to.</summary>
    public interface IHighlightComponent
    {
    }
}
