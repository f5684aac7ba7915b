using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.CoffeeTable_309780a1ff564d96b6f4ff51f7cfe670
{
    /// <summary>
    /// Start and Update are empty, so this component only marks the object for the wrapper to find.
    /// </summary>
    public class CoffeeTable : VarwinObject
    {
        /// <summary>
        /// Function is called before first frame call
        /// </summary>
        private void Start()
        {
        }
        
        /// <summary>
        /// Function is called every frame
        /// </summary>
        private void Update()
        {
        }
    }
}
