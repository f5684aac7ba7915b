/*
 * Turns pointer interaction callbacks into button events. Each handler first raises its
 * parameterless internal event whatever the enabled state, then returns early if IsEnabled is
 * false, and otherwise raises the matching public event with this button as sender. Down and Up
 * also set and clear IsPressed, so while the button is disabled, pointer presses leave IsPressed
 * unchanged. Assigning IsEnabled raises EnabledStateChanged on every write.
 */
using Varwin;
using Varwin.Public;
using UnityEngine;
using SupportLibrary.UILibrary;

namespace SupportLibrary.UILibrary.Button
{
    [RequireComponent(typeof(RectCollider))]
    public class UIButton : MonoBehaviour,
        IPointerInInteractionAware,
        IPointerOutInteractionAware,
        IPointerDownInteractionAware,
        IPointerUpInteractionAware,
        IPointerClickInteractionAware
    {
        public delegate void ButtonEventHandler(UIButton sender);

        /// <summary>
        /// The internal events carry no sender and fire even while the button is disabled, before
        /// the enabled check.
        /// </summary>
        internal event EventDelegate.CommonEventHandler PointerInInternal;
        public event UIButton.ButtonEventHandler In;

        internal event EventDelegate.CommonEventHandler PointerOutInternal;
        public event UIButton.ButtonEventHandler Out;

        internal event EventDelegate.CommonEventHandler PointerDownInternal;
        public event UIButton.ButtonEventHandler Down;

        internal event EventDelegate.CommonEventHandler PointerUpInternal;
        public event UIButton.ButtonEventHandler Up;

        internal event EventDelegate.CommonEventHandler PointerClickInternal;
        public event UIButton.ButtonEventHandler Click;

        public event EventDelegate.BoolEventHandler EnabledStateChanged;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // No equality check, so assigning the current value still raises
                // EnabledStateChanged.
                _isEnabled = value;
                EnabledStateChanged?.Invoke(_isEnabled);
            }
        }

        public bool IsPressed { get; private set; }

        /// <summary>
        /// Buttons start enabled.
        /// </summary>
        private bool _isEnabled = true;
        
        public void OnPointerClick(PointerInteractionContext context)
        {
            PointerClickInternal?.Invoke();
            
            if (!IsEnabled) return;
            
            Click?.Invoke(this);
        }

        public void OnPointerDown(PointerInteractionContext context)
        {
            PointerDownInternal?.Invoke();
            
            if (!IsEnabled) return;
            
            Down?.Invoke(this);
            // Set after Down handlers run, so those handlers still read IsPressed as false.
            IsPressed = true;
        }

        public void OnPointerIn(PointerInteractionContext context)
        {
            PointerInInternal?.Invoke();
            
            if (!IsEnabled) return;
            
            In?.Invoke(this);
        }

        public void OnPointerOut(PointerInteractionContext context)
        {
            PointerOutInternal?.Invoke();
            
            if (!IsEnabled) return;
            
            Out?.Invoke(this);
        }

        public void OnPointerUp(PointerInteractionContext context)
        {
            PointerUpInternal?.Invoke();
            
            if (!IsEnabled) return;
            
            Up?.Invoke(this);
            // Cleared after Up handlers run, so those handlers still read IsPressed as true.
            IsPressed = false;
        }
    }
}
