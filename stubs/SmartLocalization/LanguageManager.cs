// Stand-in of the SmartLocalization plug-in's LanguageManager: the loaded language and its texts.
// The language files are assets that are not here, so a key with no loaded text reads as itself.
namespace SmartLocalization
{
    public class LanguageManager
    {
        private static LanguageManager _instance;

        public static LanguageManager Instance => _instance ??= new LanguageManager();

        public SmartCultureInfo CurrentlyLoadedCulture { get; private set; } = new SmartCultureInfo("en");

        public string GetTextValue(string key) => key;
    }
}
