using System;

namespace Evvavo.Data
{
    /// <summary>
    /// Which licensed features are available: none in the starter (demo) edition.
    /// </summary>
    public static class FeatureManager
    {
        public static event Action<Feature, bool> FeatureActiveChanged;

        public static bool IsAvailable(Feature feature) => !LicenseInfo.IsDemo;
    }
}
