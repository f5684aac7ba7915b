using System;
using System.Collections.Generic;
using System.Linq;

namespace Evvavo.Core
{
    /// <summary>
    /// Objects' saved data is keyed by their types' names, so types that share a name collide.
    /// </summary>
    public static class ProjectSaveSystem
    {
        public static event Action<HashSet<Type>> TypeNamesConflicted;

        /// <summary>
        /// Reports the types whose name another of the given types also has.
        /// </summary>
        public static void CheckTypeNames(IEnumerable<Type> types)
        {
            var conflicting = new HashSet<Type>(types.Distinct().GroupBy(x => x.Name).Where(x => x.Count() > 1).SelectMany(x => x));
            if (conflicting.Count > 0)
            {
                TypeNamesConflicted?.Invoke(conflicting);
            }
        }
    }
}
