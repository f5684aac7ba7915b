namespace Evvavo
{
    /// <summary>
    /// The client's version, as the escape menu shows it.
    /// </summary>
    public static class EvvavoVersionInfoContainer
    {
        public const string VersionString = "v{0}";

        public static string VersionNumber => typeof(EvvavoVersionInfoContainer).Assembly.GetName().Version.ToString(3);
    }
}
