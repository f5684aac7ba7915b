namespace Evvavo
{
    /// <summary>
    /// The client's settings: where the platform's backend (ApiHost) and its web pages (WebHost)
    /// are, and the interface language's code ("en", "ru", ...).
    /// </summary>
    public class Settings
    {
        public static Settings Instance { get; set; } = new Settings();

        public string ApiHost;
        public string WebHost;
        public string Language = "en";
    }
}
