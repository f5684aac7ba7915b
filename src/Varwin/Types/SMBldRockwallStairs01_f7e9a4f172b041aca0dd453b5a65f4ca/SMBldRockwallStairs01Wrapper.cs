/*
 * Passes a stairs GameObject to the wrapper base, then caches its descriptor and the VarwinObject
 * found on it or its children.
 */
namespace Varwin.Types.SMBldRockwallStairs01_f7e9a4f172b041aca0dd453b5a65f4ca
{
	public class SMBldRockwallStairs01Wrapper : global::Varwin.Wrapper
	{
		public SMBldRockwallStairs01Wrapper(global::UnityEngine.GameObject gameObject) : base(gameObject)
		{
			VarwinObjectDescriptor = gameObject.GetComponent<global::Varwin.Public.VarwinObjectDescriptor>();
			// Passing true also searches inactive children. The GameObject must carry a
			// descriptor, because that descriptor is dereferenced here.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<global::Varwin.Public.VarwinObject>(true);
		}
	}
}
