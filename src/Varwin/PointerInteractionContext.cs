using UnityEngine;

namespace Varwin
{
    /// <summary>
    /// One interaction of the platform's pointer: the pointer that made it.
    /// </summary>
    public class PointerInteractionContext
    {
        public GameObject Pointer { get; set; }
    }
}
