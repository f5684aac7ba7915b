// Stand-in of the OpenXR runtime selector plug-in: the installed runtimes and the active one (none are installed here).
using System.Collections.Generic;

namespace OpenXR.Extensions
{
    public static class OpenXRRuntimeSelector
    {
        /// <summary>The runtimes installed on the machine.</summary>
        public static readonly List<OpenXRRuntimeBase> AvailableRuntimes = new List<OpenXRRuntimeBase>();

        private static OpenXRRuntimeBase s_ActiveRuntime;

        /// <summary>True where runtimes can be listed and chosen: when any is installed or active.</summary>
        public static bool IsAvailable() => AvailableRuntimes.Count > 0 || s_ActiveRuntime != null;

        public static IEnumerable<OpenXRRuntimeBase> GetAvailableRuntimes() => AvailableRuntimes;

        public static OpenXRRuntimeBase GetActiveRuntime() => s_ActiveRuntime;

        public static void SetActiveRuntime(OpenXRRuntimeBase runtime) => s_ActiveRuntime = runtime;
    }
}
