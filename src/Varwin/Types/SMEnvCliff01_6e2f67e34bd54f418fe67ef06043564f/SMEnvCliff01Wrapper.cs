/*
 * Wraps a game object by finding its object descriptor component and the first VarwinObject on or
 * beneath that descriptor.
 */
using UnityEngine;
using Varwin;

namespace Varwin.Types.SMEnvCliff01_6e2f67e34bd54f418fe67ef06043564f
{
    public class SMEnvCliff01Wrapper : Varwin.Wrapper
    {
        public SMEnvCliff01Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Passing true also finds a VarwinObject on inactive children, and this search depends
            // on the descriptor found on the line above.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }
    }
}
