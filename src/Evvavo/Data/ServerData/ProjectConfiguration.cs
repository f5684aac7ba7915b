namespace Evvavo.Data.ServerData
{
    /// <summary>
    /// One way of launching the project: its loading screen and whether the mode may be switched.
    /// </summary>
    public class ProjectConfiguration
    {
        public int Id;
        public string Name;
        public bool DisablePlatformModeSwitching;

        /// <summary>
        /// The loading screen's logo image, relative to the project file; the platform's own when empty.
        /// </summary>
        public string LoadingScreenLogo;
        public bool LoadingScreenStatusVisible = true;
    }
}
