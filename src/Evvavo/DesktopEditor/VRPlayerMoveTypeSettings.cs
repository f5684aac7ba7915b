/*
 * Drives two VR movement dropdowns: one picks the player's move type by name, the other the
 * vignette strength of the locomotion move type. Each enable looks up the move-type handler on the
 * VR rig and its locomotion entry. Both dropdowns are hidden outside VR or when either is missing;
 * otherwise the options are rebuilt from the handler's names and the VignetteType values. Values
 * are set without notify, so rebuilding does not fire the listeners added in Awake. User choices
 * write back and play a confirmation animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Evvavo.PlatformAdapter;
using Evvavo.XR;

namespace Evvavo.DesktopEditor
{
    public class VRPlayerMoveTypeSettings : MonoBehaviour
    {
        public TMP_Dropdown MoveTypeDropdown;
        public TMP_Dropdown VignetteTypeDropdown;
        public GameObject VignetteTypeDropdownContainer;
        public GameObject MoveTypeDropdownContainer;
        
        
        private EvvavoXRPlayerMoveTypeHandler _playerMoveTypeHandler;
        /// <summary>
        /// Move-type names in dropdown order; option i maps to element i.
        /// </summary>
        private List<string> _motions;
        private EvvavoXRPlayerMoveTypeLocomotion _playerMoveTypeLocomotion;
        /// <summary>
        /// Values in the order Enum.GetValues returns them, sorted by underlying value; option i
        /// maps to element i.
        /// </summary>
        private VignetteType[] _vignetteTypes;
        /// <summary>
        /// Every VignetteType value needs an entry here, because UpdateVignetteTypeField looks each
        /// one up with the indexer.
        /// </summary>
        private readonly Dictionary<VignetteType, string> _vignetteTypeLocales = new Dictionary<VignetteType, string>
        {
            { VignetteType.Off, "MAINMENU_VIGNETTE_OFF" },
            { VignetteType.Weak, "MAINMENU_VIGNETTE_WEAK" },
            { VignetteType.Medium, "MAINMENU_VIGNETTE_MEDIUM" },
            { VignetteType.Strong, "MAINMENU_VIGNETTE_STRONG" },
        };
        public SelectionCircleAnimations VignetteApplyAnimation;
        public SelectionCircleAnimations MoveTypeApplyAnimation;

        private void Awake()
        {
            MoveTypeDropdown.onValueChanged.AddListener(OnMoveTypeChanged);
            VignetteTypeDropdown.onValueChanged.AddListener(OnVignetteTypeChanged);
        }

        private void OnEnable()
        {
            if (ProjectData.PlatformMode != PlatformMode.VR)
            {
                MoveTypeDropdownContainer.SetActive(false);
                VignetteTypeDropdownContainer.SetActive(false);
                return;
            }

            MoveTypeDropdownContainer.SetActive(true);
            _vignetteTypes = (VignetteType[])Enum.GetValues(typeof(VignetteType));

            // A null at any step of the chain, or a rig GameObject that tests false, leaves the
            // handler null.
            _playerMoveTypeHandler = InputAdapter.Instance?.PlayerController?.Nodes?.Rig?.GameObject
                ? InputAdapter.Instance.PlayerController.Nodes.Rig.GameObject
                    .GetComponent<EvvavoXRPlayerMoveTypeHandler>()
                : null;
            _motions = _playerMoveTypeHandler
                       ? _playerMoveTypeHandler.GetMoveTypes().ToList()
                       : null;

            // Takes the first move type that is an EvvavoXRPlayerMoveTypeLocomotion, or null if
            // there is none.
            _playerMoveTypeLocomotion = _playerMoveTypeHandler
                                            ? (EvvavoXRPlayerMoveTypeLocomotion)_playerMoveTypeHandler.MoveTypes.FirstOrDefault(a =>
                                                a is EvvavoXRPlayerMoveTypeLocomotion)
                                            : null;

            if (!_playerMoveTypeHandler || !_playerMoveTypeLocomotion)
            {
                MoveTypeDropdownContainer.SetActive(false);
                VignetteTypeDropdownContainer.SetActive(false);
                return;
            }

            UpdateMotionTypeField();
            UpdateVignetteTypeField();
        }

        private void OnVignetteTypeChanged(int typeIndex)
        {
            _playerMoveTypeLocomotion.VignetteType = _vignetteTypes[typeIndex];
            VignetteApplyAnimation.TriggerAnimation();
        }

        private void OnMoveTypeChanged(int typeIndex)
        {
            // The dropdown index selects a name from _motions, because the options were built from
            // that list in order.
            _playerMoveTypeHandler.MoveTypeName = _motions[typeIndex];

            // A new move type can switch the vignette dropdown's visibility, so it is refreshed.
            UpdateVignetteTypeField();
            MoveTypeApplyAnimation.TriggerAnimation();
        }

        private void UpdateMotionTypeField()
        {
            MoveTypeDropdown.ClearOptions();
            foreach (string motion in _motions)
            {
                MoveTypeDropdown.options.Add(new TMP_Dropdown.OptionData(motion.Localize()));
            }
            // IndexOf gives -1 when the current name is not in the list.
            MoveTypeDropdown.SetValueWithoutNotify(_motions.IndexOf(_playerMoveTypeHandler.MoveTypeName));
            MoveTypeDropdown.RefreshShownValue();
        }
        
        private void UpdateVignetteTypeField()
        {
            // The vignette dropdown is shown only while the current move type name differs from
            // the fallback's localization key.
            bool enableVignetteTypeDropdown = _playerMoveTypeHandler.FallbackMoveType.LocalizationNameKey
                                              != _playerMoveTypeHandler.MoveTypeName;  

            VignetteTypeDropdownContainer.gameObject.SetActive(enableVignetteTypeDropdown);
            if (!enableVignetteTypeDropdown) return;
            
            VignetteTypeDropdown.options.Clear();
            // Stays -1 if the locomotion's vignette type matches no enum value.
            int index = -1;
            for (var i = 0; i < _vignetteTypes.Length; i++)
            {
                VignetteType vignetteType = _vignetteTypes[i];
                VignetteTypeDropdown.options.Add(new TMP_Dropdown.OptionData(_vignetteTypeLocales[vignetteType].Localize()));
                if (vignetteType == _playerMoveTypeLocomotion.VignetteType)
                {
                    index = i;
                }
            }
            VignetteTypeDropdown.SetValueWithoutNotify(index);
            VignetteTypeDropdown.RefreshShownValue();
        }

        private void OnDestroy()
        {
            // Each dropdown is checked first, because it may already be destroyed.
            if (MoveTypeDropdown)
            {
                MoveTypeDropdown.onValueChanged.RemoveListener(OnMoveTypeChanged);
            }

            if (VignetteTypeDropdown)
            {
                VignetteTypeDropdown.onValueChanged.RemoveListener(OnVignetteTypeChanged);
            }
        }
    }
}
