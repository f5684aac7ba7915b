using TMPro;
using UnityEngine;

namespace DesktopEditor.Scripts.Utility
{
    /// <summary>
    /// Copy and paste of text in the focused text field, through the system's copy buffer.
    /// </summary>
    public static class TextBuffer
    {
        public static void AddToBuffer()
        {
            TMP_InputField inputField = InputFieldHandler.FocusedInputField;
            if (inputField)
            {
                GUIUtility.systemCopyBuffer = inputField.text;
            }
        }

        /// <summary>
        /// Inserts the buffer at the caret.
        /// </summary>
        public static void Paste()
        {
            TMP_InputField inputField = InputFieldHandler.FocusedInputField;
            if (!inputField)
            {
                return;
            }

            int position = Mathf.Clamp(inputField.stringPosition, 0, inputField.text.Length);
            inputField.text = inputField.text.Insert(position, GUIUtility.systemCopyBuffer);
            inputField.stringPosition = position + GUIUtility.systemCopyBuffer.Length;
        }
    }
}
