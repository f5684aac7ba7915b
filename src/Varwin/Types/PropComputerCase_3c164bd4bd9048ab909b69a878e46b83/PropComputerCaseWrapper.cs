namespace Varwin.Types.PropComputerCase_3c164bd4bd9048ab909b69a878e46b83
{
    using UnityEngine;
    
    /// <summary>
    /// Prop Computer Case - 3c164bd4-bd90-48ab-909b-69a878e46b83
    /// </summary>
    public class PropComputerCaseWrapper : global::Varwin.Wrapper
    {        
    
        /// <summary>
        /// PropComputerCase Public API.
        /// </summary>
        /// <param name="gameObject"> Game object of wrapper.</param>
        public PropComputerCaseWrapper(GameObject gameObject) : base(gameObject)
        {
            // Looks only on this same GameObject, not parents or children; if no descriptor is
            // present this is null and the next line throws.
            VarwinObjectDescriptor = gameObject.GetComponent<global::Varwin.Public.VarwinObjectDescriptor>();
            // Passing true also finds a VarwinObject on inactive children, and the search includes
            // the descriptor's own GameObject.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<global::Varwin.Public.VarwinObject>(true);
    
        }
    }
}
