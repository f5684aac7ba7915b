/*
 * Wraps a gate GameObject, storing its descriptor component and the first VarwinObject found on or
 * beneath that descriptor.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.SMBldCastleWallGate01_bd35767c16f04d5ba5fbeb1251426146
{
    public class SMBldCastleWallGate01Wrapper : Wrapper
    {

      
        public SMBldCastleWallGate01Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true includes inactive children, so a disabled VarwinObject is still found.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
