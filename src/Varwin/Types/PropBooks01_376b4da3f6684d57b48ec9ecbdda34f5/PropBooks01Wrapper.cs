/*
 * Wraps a prop GameObject, storing its descriptor and the first VarwinObject found in its
 * hierarchy.
 */
using UnityEngine;
using Unity.Netcode;
using Varwin;
using Varwin.Types.PropBooks01_376b4da3f6684d57b48ec9ecbdda34f5;
using Varwin.Public;

namespace Varwin.Types.PropBooks01_376b4da3f6684d57b48ec9ecbdda34f5
{
    public class PropBooks01Wrapper : Wrapper
    {
        public PropBooks01Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true lets the search include inactive children, and the search starts at the
            // descriptor's own GameObject.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
