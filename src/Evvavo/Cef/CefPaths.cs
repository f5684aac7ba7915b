/*
 * Builds the helper executable's path as Plugins/CefApplication.exe under Application.dataPath.
 * Path.Combine joins the parts with the platform's separator.
 */
using System.IO;
using UnityEngine;

namespace Evvavo.Cef
{
    public static class CefPaths
    {
        public const string ExecutableName = "CefApplication";

        public static string GetExecutablePath()
        {
            return Path.Combine(GetPluginsPath(), ExecutableName + ".exe");
        }

        public static string GetPluginsPath()
        {
            return Path.Combine(GetRootPath(), "Plugins");
        }

        private static string GetRootPath()
        {
            return Application.dataPath;
        }
    }
}
