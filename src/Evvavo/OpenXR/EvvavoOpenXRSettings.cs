/*
 * Keeps one OpenXR settings object per build-target name in a single shared instance and creates a
 * default the first time a platform is asked for.
 */
using System.Collections.Generic;

namespace Evvavo.OpenXR
{
    /// <summary>
    /// The platform's OpenXR settings, per build target.
    /// </summary>
    public class EvvavoOpenXRSettings
    {
        public static EvvavoOpenXRSettings Instance { get; } = new EvvavoOpenXRSettings();

        private readonly Dictionary<string, EvvavoOpenXRPlatformSettings> _settings = new Dictionary<string, EvvavoOpenXRPlatformSettings>();

        public EvvavoOpenXRPlatformSettings GetSettings(string platform)
        {
            // An unknown name gets a new SinglePass default that is stored, so later calls return
            // that same object and edits to it persist.
            if (!_settings.TryGetValue(platform, out EvvavoOpenXRPlatformSettings settings))
            {
                _settings[platform] = settings = new EvvavoOpenXRPlatformSettings();
            }

            return settings;
        }
    }
}
