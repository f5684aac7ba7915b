namespace Evvavo
{
    /// <summary>
    /// Where the scene runs. The files name some values twice; those names are aliases.
    /// </summary>
    public enum PlatformMode
    {
        UnDefined = 0,
        Desktop = 1,
        DesktopPlayer = Desktop,
        Edit = Desktop,
        VR = 2,
        VRPlayer = VR,
        XrPlayer = VR,
        NettleDesk = 3,
        NettleDeskPlayer = NettleDesk,
        AR = 4,
        ARPlayer = AR,
        Spectator = 5,
        XrCreation = 6,
        Run = 7,
        Simulation = 8
    }
}
