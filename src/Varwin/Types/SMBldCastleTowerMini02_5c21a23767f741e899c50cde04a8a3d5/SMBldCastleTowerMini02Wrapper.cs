/*
 * Wraps a game object, caching its descriptor and the first VarwinObject found beneath that
 * descriptor.
 */
using Varwin;
using UnityEngine;
using Varwin.Public;
namespace Varwin.Types.SMBldCastleTowerMini02_5c21a23767f741e899c50cde04a8a3d5
{
	/// <summary>
	/// Тип объекта SMBldCastleTowerMini02
	/// </summary>
	public class SMBldCastleTowerMini02Wrapper : Wrapper
	{
		public SMBldCastleTowerMini02Wrapper(GameObject gameObject) : base(gameObject)
		{
			VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
			// Runs after the descriptor lookup it searches from; true also finds inactive
			// children.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
		}
	}
}
