using System;
using System.Collections.Generic;

namespace Evvavo
{
    public static class ObjectControllerUtils
    {
        /// <summary>
        /// Raised with the objects that a deletion left because the scene's logic uses them.
        /// </summary>
        public static event Action<List<ObjectController>> ObjectsCantBeDeleted;
    }
}
