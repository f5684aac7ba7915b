/*
 * Gives typed access to a Varwin object's descriptor, its VarwinObject component and a networked
 * object, all resolved once in the constructor and read-only afterwards.
 */
using System.Linq;
using Unity.Netcode;
using UnityEngine;

using Varwin.Public;
using Varwin;

namespace Evvavo.Types.VSphere_ce27bcadc19c431382373f844725cc50
{
    public class VSphereWrapper : Wrapper
    {
        public readonly VarwinObjectDescriptor EvvavoObjectDescriptor;

        public readonly VarwinObject EvvavoObject_0;
        public readonly NetworkObject NetworkObject_0;
        


        public VSphereWrapper(GameObject gameObject) : base(gameObject)
        {
            // The game object must carry a VarwinObjectDescriptor, since both lookups below call
            // through it.
            EvvavoObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true also finds a EvvavoObject on an inactive child.
            EvvavoObject_0 = EvvavoObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            // Matches the descriptor's component entry named "NetworkObject_0"; with no match, the
            // null-conditional leaves this field null.
            NetworkObject_0 = (NetworkObject) EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
        }
    }
}
