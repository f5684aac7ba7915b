/*
 * Wraps a game object, caching its VarwinObjectDescriptor and the first VarwinObject found under
 * that descriptor, inactive children included.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.Jupiter_078ea0b8781b4b3c9ffc69fbca44a155
{
    public class JupiterWrapper : Varwin.Wrapper
    {
        public JupiterWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Depends on the descriptor assigned on the previous line, so that assignment must
            // come first.
            VarwinObject_0 = this.VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
