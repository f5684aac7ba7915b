using UnityEngine;

namespace Evvavo.Core
{
    /// <summary>
    /// The platform's log.
    /// </summary>
    public static class Logger
    {
        public static void LogError(string message) => Debug.LogError(message);
    }
}
