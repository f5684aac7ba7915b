// Stand-in of Unity's Application: paths, quitting and URL opening.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Asked before quitting; any handler returning false cancels the quit.</summary>
        public static event Func<bool> wantsToQuit;

        /// <summary>The last URL passed to OpenURL (nothing is opened here).</summary>
        public static string LastOpenedUrl { get; private set; }

        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');

        /// <summary>UNITY_PERSISTENT_DATA_PATH when set, else a folder under the user's temp folder.</summary>
        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") is string p && p != ""
                ? p
                : Path.Combine(Path.GetTempPath(), "unity-player", "persistent")).FullName;

        public static string temporaryCachePath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-player", "cache")).FullName;

        public static string consoleLogPath => Path.Combine(persistentDataPath, "Player.log");

        public static void OpenURL(string url) => LastOpenedUrl = url;

        public static void Quit()
        {
            if (wantsToQuit != null)
            {
                foreach (Func<bool> handler in wantsToQuit.GetInvocationList())
                {
                    if (!handler())
                    {
                        return;
                    }
                }
            }

            PlayerLoopRunner.Quit();
        }

        /// <summary>The quit handlers and the opened URL belonged to the objects a reset destroyed.</summary>
        internal static void Reset()
        {
            wantsToQuit = null;
            LastOpenedUrl = null;
        }
    }
}
