/*
 * Each frame, shows the starter-edition logo only for a demo license in Desktop mode while the log
 * console is hidden. When the left sidebar is active and not moved to the left, the logo is pushed
 * right by the sidebar's width.
 */
using Evvavo.Data;
using Evvavo.DesktopEditor;
using UnityEngine;

namespace Evvavo
{
    public class StarterEditionDesktopLogoManager : MonoBehaviour
    {
        [SerializeField] private GameObject _starterEditionLogo;
        [SerializeField] private RectTransform _leftSidebarCanvasTransform;

        private void Update()
        {
            if (!_starterEditionLogo)
            {
                Debug.Log("Starter edition logo object not found");
                return;
            }

            // Visibility is set before the sidebar check, so a missing sidebar reference still
            // leaves the logo shown or hidden correctly.
            _starterEditionLogo.SetActive(LicenseInfo.IsDemo && ProjectData.PlatformMode == PlatformMode.Desktop && !LogConsole.IsShown);

            if (!_leftSidebarCanvasTransform)
            {
                Debug.Log("Left sidebar canvas object not found");
                return;
            }

            // For example, a sidebar 320 wide at anchored x 0 puts the logo at local x 320, while
            // a negative x puts it back at 0.
            if (_leftSidebarCanvasTransform.gameObject.activeInHierarchy && _leftSidebarCanvasTransform.anchoredPosition.x >= 0) 
            {
                _starterEditionLogo.transform.localPosition = Vector3.right * _leftSidebarCanvasTransform.rect.width;
                return;
            }

            _starterEditionLogo.transform.localPosition = Vector3.zero;
        }
    }
}
