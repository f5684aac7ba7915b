/*
 * Drives a three-state inspector check box. A Button click flips it between on and off, and the
 * checkmark and undefined child objects show whether it is on, off or undefined. Both icons fade
 * when the button is disabled. Callers push a value in through SetState as a bool or as anything
 * else, and hear about user clicks through StateChanged, which carries true or false back out.
 * Setting the state from code raises no event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.DesktopEditor.UI
{
    public class InspectorToggleButton : MonoBehaviour
    {
        [SerializeField] private GameObject _checkmark;
        [SerializeField] private GameObject _undefined;

        private readonly Color _interactableColor = Color.white;
        /// <summary>
        /// Same white as the interactable color but at 20% alpha, so a disabled button's icons stay
        /// visible but faded.
        /// </summary>
        private readonly Color _nonInteractableColor = new Color(1.00f, 1.00f, 1.00f, 0.20f);
        
        private Button _button;
        private Image _checkmarkImage;
        private Image _undefinedImage;
        private InspectorToggleState _state;

        /// <summary>
        /// Событие, вызываемое при нажатии кнопки
        /// </summary>
        public event Action<object> StateChanged;

        /// <summary>
        /// Компонент Button
        /// </summary>
        public Button Button
        {
            get
            {
                // Unity's overloaded bool test also treats a destroyed component as missing, so
                // the Button is looked up and cached on first use, or again after it is lost.
                if (!_button)
                {
                    _button = GetComponent<Button>();
                }

                return _button;
            }
        }

        /// <summary>
        /// Сделать кнопку интерактивной
        /// </summary>
        public bool Interactable
        {
            set
            {
                Button.interactable = value;
                
                // The images are cached in Awake only when their objects were assigned, so either
                // may be null here and is then skipped.
                if (_checkmarkImage)
                {
                    _checkmarkImage.color = value ? _interactableColor : _nonInteractableColor;
                }
                
                if (_undefinedImage)
                {
                    _undefinedImage.color = value ? _interactableColor : _nonInteractableColor;
                }
            }
        }

        /// <summary>
        /// Устанавливает новое состояние
        /// </summary>
        public void SetState(object state)
        {
            State = ObjectToEnumState(state);
        }

        private InspectorToggleState State
        {
            get => _state;
            set
            {
                _state = value;

                // On shows only the checkmark, Off hides both icons, and Undefined shows only the
                // undefined icon. The field is stored before the icons change, and any other enum
                // value leaves the icons as they are.
                switch (_state)
                {
                    case InspectorToggleState.On:
                        _checkmark.SetActive(true);
                        _undefined.SetActive(false);
                        break;
                    
                    case InspectorToggleState.Off:
                        _checkmark.SetActive(false);
                        _undefined.SetActive(false);
                        break;
                    
                    case InspectorToggleState.Undefined:
                        _checkmark.SetActive(false);
                        _undefined.SetActive(true);
                        break;
                }
            }
        }
        
        private void Awake()
        {
            if (_checkmark)
            {
                _checkmarkImage = _checkmark.GetComponent<Image>();
            }
            if (_undefined)
            {
                _undefinedImage = _undefined.GetComponent<Image>();
            }
            
            // Only user clicks go through Toggle. SetState bypasses it, so setting a value from
            // code never raises StateChanged.
            Button.onClick.AddListener(Toggle);
        }
        
        private void Toggle()
        {
            // Anything but On becomes On, so a click on an undefined toggle turns it on rather
            // than off. The event that follows therefore carries true or false, never null.
            State = State == InspectorToggleState.On
                ? InspectorToggleState.Off
                : InspectorToggleState.On;

            StateChanged?.Invoke(EnumStateToObject(State));
        }

        private static object EnumStateToObject(InspectorToggleState state)
        {
            return state switch
            {
                InspectorToggleState.On => true,
                InspectorToggleState.Off => false,
                InspectorToggleState.Undefined => null,
                _ => null
            };
        }
        
        private static InspectorToggleState ObjectToEnumState(object state)
        {
            // Only a boxed bool maps to On or Off. Null and every other type, such as a number or
            // a string, give Undefined.
            if (state is bool boolState)
            {
                return boolState
                    ? InspectorToggleState.On
                    : InspectorToggleState.Off;
            }

            return InspectorToggleState.Undefined;
        }
    }
}
