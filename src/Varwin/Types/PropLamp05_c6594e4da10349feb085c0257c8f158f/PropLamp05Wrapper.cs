/*
 * Wraps a GameObject, caching its descriptor component and the VarwinObject found beneath it when
 * constructed.
 */
using Varwin;
using Varwin.Public;
using UnityEngine;

namespace Varwin.Types.PropLamp05_c6594e4da10349feb085c0257c8f158f {
	public class PropLamp05Wrapper : Varwin.Wrapper
	{
		public PropLamp05Wrapper(global::UnityEngine.GameObject gameObject) : base(gameObject)
		{
			VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
			// True includes inactive objects in the search; the first match is kept.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
		}
	}
}
