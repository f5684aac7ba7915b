using UnityEngine;

namespace Varwin
{
    /// <summary>The platform's manager as the logic calls it: writes logic messages to the log.</summary>
    public class PlatformManager
    {
        public static PlatformManager Instance { get; } = new PlatformManager();

        public void Log(object message) => Debug.Log(message);
    }
}
