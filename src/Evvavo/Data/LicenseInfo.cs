using Evvavo.Licensing;

namespace Evvavo.Data
{
    /// <summary>
    /// The licence the platform runs under: without one it is the starter (demo) edition.
    /// </summary>
    public static class LicenseInfo
    {
        public static bool IsDemo => !LicenseServer.IsLicensed();
    }
}
