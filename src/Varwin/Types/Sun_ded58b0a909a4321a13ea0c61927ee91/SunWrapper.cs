/*
 * Wraps a game object by storing its descriptor component and the first VarwinObject found beneath
 * that descriptor.
 */
using System;
using Varwin;
using Varwin.Public;
using Object = UnityEngine.Object;
using UnityEngine;

namespace Varwin.Types.Sun_ded58b0a909a4321a13ea0c61927ee91
{
    public class SunWrapper : Wrapper {
        public SunWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true also searches inactive children, so a disabled VarwinObject is still
            // found; this search starts from the descriptor read just above.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
