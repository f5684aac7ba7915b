// Stand-in of the SmartLocalization plug-in's SmartCultureInfo: a language by its code.
namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        public string languageCode;

        public SmartCultureInfo(string languageCode)
        {
            this.languageCode = languageCode;
        }
    }
}
