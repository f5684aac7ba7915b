/*
 * Fills two settings dropdowns, for the emulated headset and the pointer direction, once the
 * player rig exists. It writes the user's choices into the static Evvavo.XR.EvvavoXRSettings,
 * whose name this class shares. OnEnable attaches the change handlers and starts a coroutine that
 * waits for the rig and reads headset names from its controller. It then selects the current
 * values without raising change events. Index 0 in each dropdown means disabled or native.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using SmartLocalization;
using Evvavo.PlatformAdapter;
using Evvavo.XR;

namespace Evvavo.DesktopEditor.UI
{
    public class EvvavoXRSettings : MonoBehaviour
    {
        public TMP_Dropdown HeadsetNamesDropdown;
        
        [SerializeField] 
        private TMP_Dropdown _pointerDirectionDropdown;
        
        [SerializeField] 
        private SelectionCircleAnimations _selectionAnimations;
        private EvvavoXRRigController _rigController;
        private void OnEnable()
        {
            HeadsetNamesDropdown.onValueChanged.AddListener(OnHeadsetNameChanged);
            _pointerDirectionDropdown.onValueChanged.AddListener(OnPointerDirectionChanged);
            StartCoroutine(ProcessDropdownOptions());
        }

        private void OnPointerDirectionChanged(int index)
        {
            // Index 0 is the native direction and 1 the Evvavo one, matching the option order
            // built in ProcessDropdownOptions.
            var useEvvavoDirection = index > 0;
            Evvavo.XR.EvvavoXRSettings.UseEvvavoPointerDirection = useEvvavoDirection;
        }

        private IEnumerator ProcessDropdownOptions()
        {
            // The first wait lasts until the chain down to Rig is non-null. The second lasts until
            // Rig's GameObject is a live Unity object, and Unity's bool conversion also treats
            // destroyed objects as missing.
            yield return new WaitWhile(() => InputAdapter.Instance?.PlayerController?.Nodes?.Rig == null);
            yield return new WaitWhile(() => !InputAdapter.Instance.PlayerController.Nodes.Rig.GameObject);
            
            _rigController = InputAdapter.Instance.PlayerController.Nodes.Rig.GameObject.GetComponent<EvvavoXRRigController>();
            
            // Without a rig controller both dropdowns are left as they were.
            if(!_rigController)
            {
                yield break;
            }

            HeadsetNamesDropdown.options.Clear();
            var options=new List<string>();
            
            options.Add("DISABLED".Localize());
            // Names are sorted after the localized DISABLED entry, so that entry stays at index 0.
            options.AddRange(_rigController.ControllerModels.GetAvailableHeadsetNames().ToList().OrderBy(x => x));

            var index=0;
            for (var i = 0; i < options.Count; i++)
            {
                var name = options[i];
                HeadsetNamesDropdown.options.Add(new TMP_Dropdown.OptionData(name));
                if (name == _rigController.EmulatedHeadsetName)
                {
                    index = i;
                }
            }

            // A null or empty emulated name selects DISABLED; an unmatched name also keeps the
            // initial 0.
            if (string.IsNullOrEmpty(_rigController.EmulatedHeadsetName))
            {
                index = 0;
            }
            
            // Setting the out-of-range count first makes the dropdown clamp to its last entry, so
            // the stored value changes and the caption is redrawn even if index equals the old
            // value.
            HeadsetNamesDropdown.SetValueWithoutNotify(HeadsetNamesDropdown.options.Count);
            HeadsetNamesDropdown.SetValueWithoutNotify(index);
            
            _pointerDirectionDropdown.options.Clear();
            _pointerDirectionDropdown.options.Add(new TMP_Dropdown.OptionData("MAINMENU_POINTER_DIRECTION_NATIVE".Localize()));
            _pointerDirectionDropdown.options.Add(new TMP_Dropdown.OptionData("MAINMENU_POINTER_DIRECTION_EVVAVO".Localize()));
            _pointerDirectionDropdown.SetValueWithoutNotify(_pointerDirectionDropdown.options.Count);
            _pointerDirectionDropdown.SetValueWithoutNotify(Evvavo.XR.EvvavoXRSettings.UseEvvavoPointerDirection ? 1 : 0);
        }

        private void OnHeadsetNameChanged(int selectedIndex)
        {
            var optionData = HeadsetNamesDropdown.options[selectedIndex];
            // Index 0 stores null, meaning no emulated headset; any other index stores that
            // option's headset name.
            Evvavo.XR.EvvavoXRSettings.EmulatedHeadsetName = selectedIndex == 0 ? null : optionData.text;
            _selectionAnimations.TriggerAnimation();
        }
        
        private void OnDisable()
        {
            HeadsetNamesDropdown.onValueChanged.RemoveListener(OnHeadsetNameChanged);
            _pointerDirectionDropdown.onValueChanged.RemoveListener(OnPointerDirectionChanged);
        }
        
    }
}
