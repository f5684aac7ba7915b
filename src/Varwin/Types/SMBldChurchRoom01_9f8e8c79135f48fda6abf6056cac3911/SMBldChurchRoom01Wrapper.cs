/*
 * Wraps a Unity GameObject by fetching its VarwinObjectDescriptor and the first VarwinObject on it
 * or its children, storing both on the wrapper.
 */
using Varwin;
using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.SMBldChurchRoom01_9f8e8c79135f48fda6abf6056cac3911
{
    public class SMBldChurchRoom01Wrapper : Wrapper
    {
        public SMBldChurchRoom01Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true also searches inactive children; this runs on the descriptor, so the
            // lookup above must have found one.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
