/*
 * Gives scene logic the parts of the TutorialButton object: the constructor takes the descriptor
 * on the root and, through it, the button and its network components.
 */
using System.Linq;
using Unity.Netcode;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.TutorialButton_eb5da3802fc64af68235a9d8de7987df
{
    /// <summary>The TutorialButton object as scene logic sees it: its named components.</summary>
    public class TutorialButtonWrapper : Wrapper
    {
        public readonly TutorialButton TutorialButton_0;
        public readonly TutorialButtonNetwork TutorialButtonNetwork_0;
        public readonly NetworkObject NetworkObject_0;

        public TutorialButtonWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // The first VarwinObject below the descriptor, inactive ones included, must be a
            // TutorialButton or this cast throws.
            TutorialButton_0 = (TutorialButton)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            // Looked up by descriptor name; a name that is not there gives null.
            TutorialButtonNetwork_0 = (TutorialButtonNetwork)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "TutorialButtonNetwork_0")?.Component;
            NetworkObject_0 = (NetworkObject)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
        }
    }
}
