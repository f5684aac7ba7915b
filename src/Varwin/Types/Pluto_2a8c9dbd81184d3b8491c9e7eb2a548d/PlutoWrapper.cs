/*
 * Connects a Pluto GameObject to the shared Wrapper base by storing its descriptor and the
 * VarwinObject found under that descriptor.
 */
using System.CodeDom.Compiler;
using Varwin;
using Varwin.Types.Pluto_2a8c9dbd81184d3b8491c9e7eb2a548d;
using Varwin.Public;
using UnityEngine;
using Unity.Netcode;

namespace Varwin.Types.Pluto_2a8c9dbd81184d3b8491c9e7eb2a548d
{
	/// <inheritdoc />
	public class PlutoWrapper : Wrapper
	{
		/// <inheritdoc />
		public PlutoWrapper(GameObject gameObject) : base(gameObject)
		{
			VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
			// Passing true also searches inactive children, so a disabled VarwinObject is still
			// found.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
		}
	}
}
