/*
 * Wraps a Mars game object, keeping its Varwin descriptor and the first VarwinObject found on or
 * beneath it.
 */
using Varwin;
using Varwin.Public;
using UnityEngine;
using static Varwin.Public.VarwinObject;

namespace Varwin.Types.Mars_b778e6c387274109a0daa6625e602a28
{
	public class MarsWrapper : Wrapper
	{
		public MarsWrapper(GameObject gameObject) : base(gameObject)
		{
			VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
			// Passing true makes the search include inactive children, so a disabled VarwinObject
			// is still found.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
		}
	}
}
