// Stand-in of the SmartLocalization plug-in's language change callback.
namespace SmartLocalization
{
    public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);
}
