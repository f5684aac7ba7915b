/*
 * Gives scene logic the FPSCounter object's PanelPivot component, found in its
 * VarwinObjectDescriptor under the name PanelPivot_0; the field is null when no entry has that
 * name.
 */
using System.Linq;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Evvavo.Types.FPSCounter_696b874cfb4c49a5a21cede04ada330c
{
    /// <summary>The FPSCounter object as scene logic sees it: its named components.</summary>
    public class FPSCounterWrapper : Wrapper
    {
        public readonly PanelPivot PanelPivot_0;

        public FPSCounterWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            PanelPivot_0 = (PanelPivot)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "PanelPivot_0")?.Component;
        }
    }
}
