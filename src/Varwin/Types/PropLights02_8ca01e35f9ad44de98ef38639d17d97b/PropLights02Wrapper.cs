/*
 * Wraps a scene object by storing its descriptor component and the first VarwinObject found on
 * that object or its children.
 */
using Varwin;

namespace Varwin.Types.PropLights02_8ca01e35f9ad44de98ef38639d17d97b
{
    public class PropLights02Wrapper : Wrapper
    {
        public PropLights02Wrapper(UnityEngine.GameObject gameObject) : base(gameObject) 
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Passing true lets the search also reach inactive children.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }
   }
}
