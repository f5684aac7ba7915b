/*
 * Gives scene logic the object's AdvancedVText component, which it finds through the object's
 * descriptor.
 */
using System.Linq;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Evvavo.Types.AdvancedVText_666c93d4d27b4f769e31f784b49afb30
{
    /// <summary>The AdvancedVText object as scene logic sees it: its named components.</summary>
    public class AdvancedVTextWrapper : Wrapper
    {
        public readonly AdvancedVText AdvancedVText_0;

        public AdvancedVTextWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Searches inactive children too, so the component is found even when it is disabled.
            AdvancedVText_0 = (AdvancedVText)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
