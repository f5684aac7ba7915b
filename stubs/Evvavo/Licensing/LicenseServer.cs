// Stand-in of the platform's licence server: it refuses every licence, so the client runs as the starter edition.
namespace Evvavo.Licensing
{
    public static class LicenseServer
    {
        public static bool IsLicensed() => false;
    }
}
