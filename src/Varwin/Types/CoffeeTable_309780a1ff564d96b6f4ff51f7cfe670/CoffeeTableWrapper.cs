using System;
using UnityEngine;
using UnityEngine.Events;
using Varwin;
using Varwin.Types.CoffeeTable_309780a1ff564d96b6f4ff51f7cfe670;
using Varwin.Public;

namespace Varwin.Types.CoffeeTable_309780a1ff564d96b6f4ff51f7cfe670
{
    /// <summary>
    /// Generated wrapper. Not recommended modifying!
    /// </summary>
    public class CoffeeTableWrapper : Wrapper
    {
        /// <summary>
        /// Property VarwinObject type Varwin.Types.CoffeeTable_309780a1ff564d96b6f4ff51f7cfe670.CoffeeTable
        /// </summary>
        public Varwin.Types.CoffeeTable_309780a1ff564d96b6f4ff51f7cfe670.CoffeeTable CoffeeTable;
    
        /// <summary>
        /// Wrapper constructor
        /// </summary>
        /// <param name="gameObject">Object with VarwinObject</param>
        public CoffeeTableWrapper(GameObject gameObject) : base(gameObject)
        {
            // The descriptor is read from the root object passed in, and the table is then
            // searched for under it, so the descriptor must sit on that root.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true also finds a table on an inactive child. The cast assumes the first
            // VarwinObject found is a CoffeeTable; any other type throws here.
            CoffeeTable = (Varwin.Types.CoffeeTable_309780a1ff564d96b6f4ff51f7cfe670.CoffeeTable)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
