namespace Evvavo.Data
{
    /// <summary>
    /// Parts of the platform that a licence unlocks.
    /// </summary>
    public enum Feature
    {
        GamePortalVrMode,
        GamePortalArMode,
        DesktopGamePlay
    }
}
