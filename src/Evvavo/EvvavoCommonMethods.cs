using System;
using Varwin;

namespace Evvavo
{
    public static class EvvavoCommonMethods
    {
        /// <summary>
        /// An object's colliders changed, so what shows them must be made again.
        /// </summary>
        public static event Action<Wrapper> UpdateColliders;
    }
}
