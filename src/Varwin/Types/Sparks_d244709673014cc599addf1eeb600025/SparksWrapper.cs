/*
 * Gives scene logic the parts of the Sparks object: the constructor reads the descriptor on the
 * root, takes its VarwinObject as the Sparks, and finds the network components by their descriptor
 * names.
 */
using System.Linq;
using Unity.Netcode;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.Sparks_d244709673014cc599addf1eeb600025
{
    /// <summary>The Sparks object as scene logic sees it: its named components.</summary>
    public class SparksWrapper : Wrapper
    {
        public readonly Sparks Sparks_0;
        public readonly NetworkSparks NetworkSparks_0;
        public readonly NetworkObject NetworkObject_0;

        public SparksWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            Sparks_0 = (Sparks)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            // A name absent from Components leaves the field null instead of throwing.
            NetworkSparks_0 = (NetworkSparks)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkSparks_0")?.Component;
            NetworkObject_0 = (NetworkObject)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
        }
    }
}
