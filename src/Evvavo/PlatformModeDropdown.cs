/*
 * Fills a LocalizedDropdown with the platform-mode items set in the inspector, dropping VR and
 * NettleDesk when FeatureManager reports the feature unavailable. Dropdown selection is raised
 * again as PlatformModeChanged with the chosen mode. Indices refer to the filtered array stored in
 * the dropdown, not to _options.
 */
using UnityEngine;
using UnityEngine.Events;
using Evvavo.Data;

namespace Evvavo
{
    /// <summary>
    /// A non-generic subclass, so the event can be shown and wired in the Inspector.
    /// </summary>
    [System.Serializable] public class UnityEventPlatformMode : UnityEvent<PlatformMode> {}

    [RequireComponent(typeof(LocalizedDropdown))]
    public class PlatformModeDropdown : MonoBehaviour
    {
        [SerializeField] private PlatformModeDropdownItem[] _options;

        public UnityEventPlatformMode PlatformModeChanged;
        
        private LocalizedDropdown _localizedDropdown;

        private void Awake()
        {
            _localizedDropdown = GetComponent<LocalizedDropdown>();
            _localizedDropdown.Dropdown.onValueChanged.AddListener(OnValueChanged);
            AddOptions();
        }

        private void OnValueChanged(int index)
        {
            // Items that are not PlatformModeDropdownItem are ignored.
            if (_localizedDropdown.Items[index] is PlatformModeDropdownItem item)
            {
                PlatformModeChanged.Invoke(item.TargetPlatformMode);
            }
        }

        private void AddOptions()
        {
            var options = new System.Collections.Generic.List<LocalizedDropdownItem>();

            foreach (var option in _options)
            {
                if (IsAvailablePlatformMode(option.TargetPlatformMode))
                {
                    options.Add(option);
                }
            }

            _localizedDropdown.Items = options.ToArray();
        }

        /// <summary>
        /// Each guarded case matches only when its feature is missing. For example, VR with the
        /// feature available fails its guard, matches nothing and returns true. Every other mode is
        /// always allowed.
        /// </summary>
        private bool IsAvailablePlatformMode(PlatformMode mode)
        {
            switch (mode)
            {
                case PlatformMode.VR when !FeatureManager.IsAvailable(Feature.VrMode):
                case PlatformMode.NettleDesk when !FeatureManager.IsAvailable(Feature.NettleDesk):
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Removes the listener added in Awake.
        /// </summary>
        private void OnDestroy()
        {
            _localizedDropdown.Dropdown.onValueChanged.RemoveListener(OnValueChanged);
        }
    }
}
