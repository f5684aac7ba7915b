/*
 * Wraps a grass GameObject by storing its descriptor component and the first VarwinObject found
 * under that descriptor.
 */
using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.SMEnvMountainGrass01_59b26c5334834e34956a45d16f2bd639
{
    /// <summary>
    /// Обертка над объектом "Трава"
    /// </summary>
    public class SMEnvMountainGrass01Wrapper : Wrapper
    {
        public SMEnvMountainGrass01Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true includes inactive children, so a disabled VarwinObject is still found.
            // The search starts from the descriptor, so the descriptor must be found first.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
