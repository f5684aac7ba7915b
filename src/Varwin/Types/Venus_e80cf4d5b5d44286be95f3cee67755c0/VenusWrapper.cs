/*
 * Wraps a Unity game object, binding its descriptor component and the first VarwinObject found
 * under it.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.Venus_e80cf4d5b5d44286be95f3cee67755c0
{
    public class VenusWrapper : Wrapper
    {
        public VenusWrapper(GameObject gameObject) : base(gameObject)
        {
            this.VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Searches from the descriptor's object, inactive children included, so the descriptor
            // must be assigned first.
            this.VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
