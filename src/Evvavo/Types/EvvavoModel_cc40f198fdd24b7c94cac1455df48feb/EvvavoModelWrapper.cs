/*
 * Binds one EvvavoModel object to typed fields for scene logic. The constructor reads the root's
 * VarwinObjectDescriptor, takes the first VarwinObject below it as the model component, and looks
 * up the two network components by their descriptor names.
 */
using System.Linq;
using Unity.Netcode;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Evvavo.Types.EvvavoModel_cc40f198fdd24b7c94cac1455df48feb
{
    /// <summary>The EvvavoModel object as scene logic sees it: its named components.</summary>
    public class EvvavoModelWrapper : Wrapper
    {
        public readonly EvvavoModel EvvavoModel_0;
        public readonly NetworkEvvavoModel NetworkEvvavoModel_0;
        public readonly NetworkObject NetworkObject_0;

        public EvvavoModelWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Searches inactive children too; the hard cast throws if the first VarwinObject found
            // is of another type.
            EvvavoModel_0 = (EvvavoModel)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            // No entry with this name leaves the field null.
            NetworkEvvavoModel_0 = (NetworkEvvavoModel)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkEvvavoModel_0")?.Component;
            NetworkObject_0 = (NetworkObject)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
        }
    }
}
