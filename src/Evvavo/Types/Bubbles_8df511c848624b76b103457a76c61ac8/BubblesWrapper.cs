/*
 * Gives scene logic the Bubbles object's components, which it finds through the object's
 * descriptor.
 */
using System.Linq;
using Unity.Netcode;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Evvavo.Types.Bubbles_8df511c848624b76b103457a76c61ac8
{
    /// <summary>The Bubbles object as scene logic sees it: its named components.</summary>
    public class BubblesWrapper : Wrapper
    {
        public readonly Bubbles Bubbles_0;
        public readonly NetworkBubbles NetworkBubbles_0;
        public readonly NetworkObject NetworkObject_0;

        public BubblesWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Searches inactive children too, so the Bubbles component is found even when it is
            // disabled.
            Bubbles_0 = (Bubbles)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            // Both network components are looked up by the name the descriptor records; a name
            // that is not found leaves the field null.
            NetworkBubbles_0 = (NetworkBubbles)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkBubbles_0")?.Component;
            NetworkObject_0 = (NetworkObject)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
        }
    }
}
