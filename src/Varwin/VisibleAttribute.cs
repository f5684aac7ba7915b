using System;

namespace Varwin
{
    /// <summary>Whether the logic inspector shows the member.</summary>
    public class VisibleAttribute : Attribute
    {
        public bool Visible { get; }

        public VisibleAttribute(bool visible) => Visible = visible;
    }
}
