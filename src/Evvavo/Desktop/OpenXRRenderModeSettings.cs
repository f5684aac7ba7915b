/*
 * Toggle for single-pass versus multi-pass OpenXR rendering. Its displayed state comes from the
 * stored PlayerPrefs value when one exists, and otherwise from the current platform's
 * EvvavoOpenXRSettings. Changing the toggle only writes that preference and shows a restart
 * notification. The notification is hidden when the platform mode starts changing.
 */
using UnityEngine;
using UnityEngine.UI;
using Evvavo.OpenXR;

namespace Evvavo.Desktop
{
    public class OpenXRRenderModeSettings : MonoBehaviour
    {
        private const string SettingsKey = "OpenXRRenderMode";

        public Toggle IsSinglePassToggle;

        private void Awake()
        {
            ProjectData.PlatformModeChanging += OnPlatformModeSwitching;
            IsSinglePassToggle.onValueChanged.AddListener(OnRenderModeChanged);
        }

        private void OnEnable()
        {
            var isSinglePass = EvvavoOpenXRSettings.Instance.GetSettings(OpenXR.Platform.GetCurrentPlatform()).RenderMode == EvvavoOpenXRRenderMode.SinglePass;
            
            if (PlayerPrefs.HasKey(SettingsKey))
            {
                // The preference is stored as 0 for single pass and 1 otherwise, matching the
                // write in OnRenderModeChanged.
                isSinglePass = PlayerPrefs.GetInt(SettingsKey) == 0;
            }
            
            // Setting the value without notify keeps the OnEnable refresh from writing a
            // preference or showing the notification.
            IsSinglePassToggle.SetIsOnWithoutNotify(isSinglePass);
        }

        private void OnPlatformModeSwitching(PlatformMode newPlatformMode)
        {
            MenuNotificationMessage.Instance.HideImmediate();
        }

        private void OnRenderModeChanged(bool isSinglePass)
        {
            // Evvavo OpenXR settings will only get applied on startup, 
            // so here we store them in the player prefs and apply on next run
            PlayerPrefs.SetInt(SettingsKey, isSinglePass ? 0 : 1);
            MenuNotificationMessage.Instance.Show("MAINMENU_NOTIFICATION_RESTART_VR_MODE".Localize());
        }
        
        private void OnDestroy()
        {
            ProjectData.PlatformModeChanging -= OnPlatformModeSwitching;
            IsSinglePassToggle.onValueChanged.RemoveListener(OnRenderModeChanged);
        }
    }
}
