/*
 * Treats every IOutline on this object or its children, inactive ones included, as one highlight
 * effect. Awake collects them and hides them all. A config then pushes its outline colour and the
 * shared OutlineWidth to each outline, and IsEnabled switches them all together.
 */
using System.Linq;
using UnityEngine;
using Varwin;


namespace OutlineLibrary
{
    public class OutlineHighligher : Highlighter
    {
        public override IHighlightConfig Config { get { return _config; } set { SetConfig(value); } }

        public override bool IsEnabled
        {
            // True if any one outline is on, and false when none were found.
            get { return _outlines.Any(a => a.IsEnabled); }
            set { _outlines.ForEach(a => a.IsEnabled = value); }
        }

        public float OutlineWidth = 0.0025f;

        private IHighlightConfig _config;

        private System.Collections.Generic.List<IOutline> _outlines = new System.Collections.Generic.List<IOutline>();

        private void Awake()
        {
            _outlines = GetComponentsInChildren<IOutline>(true).ToList();
            IsEnabled = false;
        }

        public override void SetConfig(IHighlightConfig config, IHighlightComponent newEffect = null, bool needsRefresh = true)
        {
            _config = config;
            // A null config is still stored, but the outlines keep their last colour and width.
            if (config == null) return;
            _outlines.ForEach(a => a.SetOutline(config.OutlineColor, OutlineWidth));
        }
    }
}
