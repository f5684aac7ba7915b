// Stand-in of the SmartLocalization plug-in's LocalizedTextMeshPro: the localization key its text shows.
namespace SmartLocalization.Editor
{
    public class LocalizedTextMeshPro : UnityEngine.MonoBehaviour
    {
        public string localizedKey;
    }
}
