namespace Evvavo
{
    /// <summary>
    /// The client's settings; Language is the interface language's code ("en", "ru", ...).
    /// </summary>
    public class Settings
    {
        public static Settings Instance { get; set; } = new Settings();

        public string Language { get; set; } = "en";
    }
}
