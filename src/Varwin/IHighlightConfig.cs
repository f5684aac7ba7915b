using UnityEngine;

namespace Varwin
{
    /// <summary>The look of a highlight.</summary>
    public interface IHighlightConfig
    {
        Color OutlineColor { get; }
    }
}
