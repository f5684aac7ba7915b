/*
 * Wraps a GameObject, storing its VarwinObjectDescriptor and a VarwinObject found on that object
 * or beneath it.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.SMEnvTree03_6ce61b75e73947909a66bdd6b36cdbd3
{
    public class SMEnvTree03Wrapper : Wrapper
    {
        public SMEnvTree03Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true lets the search also find a VarwinObject on inactive children.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
