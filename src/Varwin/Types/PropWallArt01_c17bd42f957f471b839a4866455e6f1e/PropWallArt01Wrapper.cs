namespace Varwin.Types.PropWallArt01_c17bd42f957f471b839a4866455e6f1e
{
    public class PropWallArt01Wrapper : Varwin.Wrapper
    {
        public PropWallArt01Wrapper(UnityEngine.GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Passing true includes inactive children, so a disabled object still resolves; a
            // missing descriptor fails here.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }
    }
}
