/*
 * Wraps a Unity GameObject for the Varwin runtime, caching its descriptor component and the
 * VarwinObject found beneath it.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Varwin.Public;

namespace Varwin.Types.SMBldCastleWall01_d789dcaba2ad4f008465cce351ec2820
{
	public class SMBldCastleWall01Wrapper : Wrapper
	{
		public SMBldCastleWall01Wrapper(GameObject gameObject) : base(gameObject)
		{
			VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
			// Passing true lets the search also find a VarwinObject on inactive children, not only
			// on active ones.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
		}
	}
}
