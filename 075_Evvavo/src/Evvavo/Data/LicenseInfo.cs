namespace Evvavo.Data
{
    /// <summary>
    /// The licence answer. The stand-in of the licence server refuses every licence, so the
    /// platform runs as the starter (demo) edition.
    /// </summary>
    public static class LicenseInfo
    {
        public static bool IsDemo { get; private set; } = true;
    }
}
