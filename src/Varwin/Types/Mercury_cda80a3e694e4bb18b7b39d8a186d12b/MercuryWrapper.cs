/*
 * Stores a game object's descriptor component and the first VarwinObject found in it or its
 * children when the wrapper is built.
 */
using System;
using Varwin;
using Varwin.Public;
using UnityEngine;
using Random = UnityEngine.Random;


namespace Varwin.Types.Mercury_cda80a3e694e4bb18b7b39d8a186d12b
{
    public class MercuryWrapper : Varwin.Wrapper
    {
        public MercuryWrapper(GameObject gameObject) : base(gameObject)
        {            
        	VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
     		// Searches from the descriptor set above, and passing true includes inactive children.
     		VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true); 
        }
    }
}
