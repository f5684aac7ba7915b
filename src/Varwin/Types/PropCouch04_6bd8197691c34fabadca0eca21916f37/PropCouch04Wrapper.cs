/*
 * Wraps a scene object by caching its descriptor component and a VarwinObject found under that
 * descriptor.
 */
using UnityEngine;

namespace Varwin.Types.PropCouch04_6bd8197691c34fabadca0eca21916f37
{
    public class PropCouch04Wrapper : Wrapper
    {
        public PropCouch04Wrapper(GameObject gameObject):base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Passing true lets the search also find the component on inactive children.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);       
        }
    }
}
