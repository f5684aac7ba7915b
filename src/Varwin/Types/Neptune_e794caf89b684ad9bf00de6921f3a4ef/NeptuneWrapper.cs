/*
 * Wraps a Unity GameObject for Varwin, storing its VarwinObjectDescriptor and a VarwinObject found
 * on that descriptor's object or its children.
 */
#pragma warning disable 1591
namespace Varwin.Types.Neptune_e794caf89b684ad9bf00de6921f3a4ef {
    using Varwin;
    
    
    public class NeptuneWrapper : Varwin.Wrapper {
        public NeptuneWrapper(UnityEngine.GameObject gameObject) : 
                base(gameObject) {
            this.VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Passing true lets the search also match inactive child objects.
            this.VarwinObject_0 = this.VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }
    }
}
#pragma warning restore 1591
