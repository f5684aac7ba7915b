using System;

namespace Evvavo.Data
{
    /// <summary>
    /// Which features the licence gives: the starter edition plays on the desktop only.
    /// </summary>
    public static class FeatureManager
    {
        public static event Action<Feature, bool> FeatureActiveChanged;

        public static bool IsAvailable(Feature feature) => feature == Feature.DesktopGamePlay || !LicenseInfo.IsDemo;
    }
}
