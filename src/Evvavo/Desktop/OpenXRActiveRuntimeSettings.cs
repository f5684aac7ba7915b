/*
 * Drop-down for choosing the active OpenXR runtime, shown only when runtime selection is available
 * and the platform mode is VRPlayer. RefreshDropdown rebuilds the options from the available
 * runtimes. If the active runtime is not among them, it is listed first as an extra entry and
 * _dropdownOffset becomes 1. OnActiveRuntimeChanged subtracts that offset to map a drop-down index
 * back into _runtimes. Choosing a runtime activates it, rebuilds the list and shows a restart
 * notification. That notification is hidden at once when the platform mode starts changing.
 */
using System.Linq;
using OpenXR.Extensions;
using TMPro;
using UnityEngine;

namespace Evvavo.Desktop
{
    public class OpenXRActiveRuntimeSettings : MonoBehaviour
    {
        public TMP_Dropdown ActiveRuntimesDropdown;
        public GameObject ActiveRuntimesDropdownContainer;

        /// <summary>
        /// Either 0 or 1: the number of option entries placed before the _runtimes entries.
        /// </summary>
        private int _dropdownOffset = 0;
        private System.Collections.Generic.List<OpenXRRuntimeBase> _runtimes;

        private void Awake()
        {
            ActiveRuntimesDropdown.onValueChanged.AddListener(OnActiveRuntimeChanged);
            ProjectData.PlatformModeChanging += OnPlatformModeSwitching;
        }

        private void OnPlatformModeSwitching(PlatformMode newPlatformMode)
        {
            MenuNotificationMessage.Instance.HideImmediate();
        }

        private void OnActiveRuntimeChanged(int itemIndex)
        {
            // With the extra entry present, selecting it (index 0) is ignored.
            if(_dropdownOffset == 1 && itemIndex == 0)
                return;
            
            // Example: with offset 1, drop-down item 2 maps to _runtimes[1].
            OpenXRRuntimeSelector.SetActiveRuntime(_runtimes[itemIndex - _dropdownOffset]);
            RefreshDropdown();
            MenuNotificationMessage.Instance.Show("MAINMENU_NOTIFICATION_RESTART_VR_MODE".Localize());
        }

        private void OnEnable()
        {
            ActiveRuntimesDropdownContainer.SetActive(OpenXRRuntimeSelector.IsAvailable() && ProjectData.PlatformMode == PlatformMode.VRPlayer);
            if(!OpenXRRuntimeSelector.IsAvailable())
                return;
            
            RefreshDropdown();
        }

        private void RefreshDropdown()
        {
            _runtimes = OpenXRRuntimeSelector.GetAvailableRuntimes().ToList();

            ActiveRuntimesDropdown.ClearOptions();
            OpenXRRuntimeBase activeRuntime = OpenXRRuntimeSelector.GetActiveRuntime();
            _dropdownOffset = 0;
            if (!_runtimes.Contains(activeRuntime))
            {
                ActiveRuntimesDropdown.options.Add(new TMP_Dropdown.OptionData(activeRuntime.Name));
                _dropdownOffset = 1;
                // Selecting the extra entry without notify keeps the handler from firing during
                // the rebuild.
                ActiveRuntimesDropdown.SetValueWithoutNotify(0);
            }

            ActiveRuntimesDropdown.AddOptions(_runtimes.Select(a => a.Name).ToList());

            if (_dropdownOffset == 0)
            {
                // Selects the active runtime's entry without raising onValueChanged, so the
                // refresh that follows a selection never re-enters the handler.
                ActiveRuntimesDropdown.SetValueWithoutNotify(_runtimes.IndexOf(activeRuntime));
            }
        }

        private void OnDestroy()
        {
            ActiveRuntimesDropdown.onValueChanged.RemoveListener(OnActiveRuntimeChanged);
            ProjectData.PlatformModeChanging -= OnPlatformModeSwitching;
        }
    }
}
