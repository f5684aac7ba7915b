/*
 * Wraps a Unity game object by reading its object descriptor and then a VarwinObject found beneath
 * it.
 */
namespace Varwin.Types.SMEnvPathTile01_9dc5ac5a13264bbc85adbdbf74535d2f
{
    public class SMEnvPathTile01Wrapper : Varwin.Wrapper
    {
        public SMEnvPathTile01Wrapper(UnityEngine.GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Runs after the descriptor is read because the search starts from it; passing true
            // also searches inactive children.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }
    }
}
