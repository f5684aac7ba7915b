/*
 * Opens the licence purchase page in the system browser. It uses the Russian page when the
 * settings language is "ru" and the other page for any other language.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor.UI
{
    public class SpawnPaidWindow : MonoBehaviour
    {
        private const string LicensesSiteRu = "https://licenses.example/BuyLicenseRU";
        private const string LicensesSiteEn = "https://licenses.example/BuyLicense";
        
        public void OpenLicenses()
        {
            if (Settings.Instance.Language == "ru")
            {
                Application.OpenURL(LicensesSiteRu);
                return;
            }
            
            Application.OpenURL(LicensesSiteEn);
        }
    }
}
