// Stand-in of the SmartLocalization plug-in's SmartCultureInfo: a language's code and names.
namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        public string languageCode;
        public string englishName;
        public string nativeName;
        public bool isRightToLeft;

        public SmartCultureInfo(string languageCode, string englishName, string nativeName, bool isRightToLeft)
        {
            this.languageCode = languageCode;
            this.englishName = englishName;
            this.nativeName = nativeName;
            this.isRightToLeft = isRightToLeft;
        }
    }
}
