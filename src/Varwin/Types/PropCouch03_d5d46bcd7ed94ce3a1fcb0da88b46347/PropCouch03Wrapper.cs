/*
 * Wraps a GameObject by storing its VarwinObjectDescriptor component and the first VarwinObject
 * found on it or its children.
 */
using Varwin.Public;
using Varwin;

namespace Varwin.Types.PropCouch03_d5d46bcd7ed94ce3a1fcb0da88b46347
{
    public class PropCouch03Wrapper : Wrapper
    {
        public PropCouch03Wrapper(UnityEngine.GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
