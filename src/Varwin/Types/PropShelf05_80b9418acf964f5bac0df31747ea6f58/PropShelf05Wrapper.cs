/*
 * Binds a shelf prefab's root object to the Varwin wrapper by caching its descriptor and the first
 * VarwinObject beneath it.
 */
using UnityEngine;
#nullable disable
namespace Varwin.Types.PropShelf05_80b9418acf964f5bac0df31747ea6f58
{
    /// <summary>
    /// Wrapper for creation <c>PropShelf05_80b9418acf964f5bac0df31747ea6f58</c> prefab
    /// </summary>
    public class PropShelf05Wrapper : Varwin.Wrapper
    {
        public PropShelf05Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Passing true also finds inactive children; the search starts from the descriptor, so
            // the root must carry one.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }
    }
}
