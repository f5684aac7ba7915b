/*
 * Wraps a scene object by finding its VarwinObjectDescriptor component, then the first
 * VarwinObject on it or its children.
 */
namespace Varwin.Types.SMBldHouseRoom01_76a83e82b9884b9dbba0ab20b1ca594e {
    using Varwin;
    using Varwin.Public;
    using UnityEngine;
    
    
    public class SMBldHouseRoom01Wrapper : Varwin.Wrapper {
        
        public SMBldHouseRoom01Wrapper(GameObject gameObject) : 
                base(gameObject) {
            this.VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true also finds inactive children; a missing descriptor makes this line
            // throw.
            this.VarwinObject_0 = this.VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
