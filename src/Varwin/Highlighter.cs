using UnityEngine;

namespace Varwin
{
    /// <summary>The base of an object's highlight: the platform turns it on and off and sets its look.</summary>
    public abstract class Highlighter : MonoBehaviour
    {
        public abstract IHighlightConfig Config { get; set; }

        public abstract bool IsEnabled { get; set; }

        public abstract void SetConfig(IHighlightConfig config, IHighlightComponent newEffect = null, bool needsRefresh = true);
    }
}
