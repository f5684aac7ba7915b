namespace Evvavo.Data
{
    /// <summary>
    /// Parts of the platform that the licence unlocks.
    /// </summary>
    public enum Feature
    {
        DesktopGamePlay,
        VrMode,
        NettleDesk,
        VRSingleplayer,
        ARSingleplayer,
        NettledeskSingleplayer,
        GamePortalVrMode,
        GamePortalArMode
    }
}
