/*
 * Makes the child Toggles act as one exclusive group. Any toggle change turns that toggle on and
 * all the others off without firing their events, then reports the selected index through
 * ValueChanged. The toggles are gathered once in Awake, so children added later are not included.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evvavo
{
    [System.Serializable] public class UnityEventInt : UnityEvent<int> { }

    public class RadioButtonGroup : MonoBehaviour
    {
        public UnityEventInt ValueChanged;

        private Toggle[] _toggles;

        private void Awake()
        {
            _toggles = GetComponentsInChildren<Toggle>();

            foreach (var toggle in _toggles)
            {
                toggle.onValueChanged.AddListener(value =>
                {
                    OnToggleValueChanged(toggle, value);
                });
            }      
        }

        /// <summary>
        /// newValue is ignored. Clicking the toggle that is already on turns it off, and then
        /// UpdateState turns it back on and raises its index again.
        /// </summary>
        private void OnToggleValueChanged(Toggle sender, bool newValue)
        {
            UpdateState(sender);
        }


        private void UpdateState(Toggle selected)
        {
            for (var index = 0; index < _toggles.Length; index++)
            {
                var target = _toggles[index];
                // Changing the state without notification keeps these updates from calling back
                // into this handler.
                target.SetIsOnWithoutNotify(selected == target);

                if (selected == target)
                {
                    // The index is the toggle's position in the GetComponentsInChildren order.
                    ValueChanged?.Invoke(index);
                }
            }
        }
    }
}
