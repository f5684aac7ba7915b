using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace DesktopEditor.Scripts.Utility
{
    public static class InputFieldHandler
    {
        /// <summary>
        /// A text field has the keyboard, so keys type into it instead of reaching the editor.
        /// </summary>
        public static bool AnyIsFocused => FocusedInputField;

        public static TMP_InputField FocusedInputField
        {
            get
            {
                GameObject selected = EventSystem.current ? EventSystem.current.currentSelectedGameObject : null;
                TMP_InputField inputField = selected ? selected.GetComponent<TMP_InputField>() : null;
                return inputField && inputField.isFocused ? inputField : null;
            }
        }
    }
}
