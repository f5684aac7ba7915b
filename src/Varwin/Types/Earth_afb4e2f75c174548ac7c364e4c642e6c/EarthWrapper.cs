/*
 * Wraps an object's GameObject, caching its descriptor and the first VarwinObject found beneath it
 * when constructed.
 */
namespace Varwin.Types.Earth_afb4e2f75c174548ac7c364e4c642e6c
{
    using System;
    using UnityEngine;
    using Varwin;
    using Varwin.Public;
    using Object = UnityEngine.Object;

    public class EarthWrapper : Varwin.Wrapper
    {
        public EarthWrapper(UnityEngine.GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Searches from the descriptor set just above, and passing true also finds components
            // on inactive child objects.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }
    }
}
