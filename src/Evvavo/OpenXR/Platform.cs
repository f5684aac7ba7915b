using System;

namespace Evvavo.OpenXR
{
    /// <summary>
    /// The build targets whose OpenXR settings differ.
    /// </summary>
    public static class Platform
    {
        public const string Standalone = "Standalone";
        public const string Android = "Android";

        public static string GetCurrentPlatform() => OperatingSystem.IsAndroid() ? Android : Standalone;
    }
}
