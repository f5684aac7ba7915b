/*
 * Wraps a Unity game object and looks up its Varwin descriptor, then the Varwin object found from
 * that descriptor downward.
 */
namespace Varwin.Types.SMEnvTreeTwisted02_66288941b3ba4cde8421d82fedefc815;

public class SMEnvTreeTwisted02Wrapper : Wrapper
{
	public SMEnvTreeTwisted02Wrapper(UnityEngine.GameObject gameObject) : base(gameObject)
	{
		VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
		// Needs the descriptor assigned above; passing true lets the search include inactive
		// children.
		VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
	}
}
