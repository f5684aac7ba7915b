using System;
using TMPro;

namespace Evvavo.DesktopEditor.UI
{
    public static class PropertyFieldUtils
    {
        /// <summary>
        /// The text as a value of the type, or the type's default when it is no such value.
        /// </summary>
        public static object Parse(string text, Type type)
        {
            return ParseUtils.TryParse(text, type, out object value) ? value : type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// Filters a typed character for the field's content: an integer takes digits and a leading
        /// minus, a decimal also one separator (a comma becomes a dot). '\0' rejects it.
        /// </summary>
        public static char ValidateInput(string text, int charIndex, char addedChar, TMP_InputField.ContentType contentType, TMP_InputField inputField)
        {
            bool isDecimal = contentType == TMP_InputField.ContentType.DecimalNumber;
            if (!isDecimal && contentType != TMP_InputField.ContentType.IntegerNumber)
            {
                return addedChar;
            }

            if (char.IsDigit(addedChar))
            {
                return addedChar;
            }

            if (addedChar == '-')
            {
                return charIndex == 0 && !text.Contains("-") ? addedChar : '\0';
            }

            return isDecimal && (addedChar == '.' || addedChar == ',') && !text.Contains(".") ? '.' : '\0';
        }
    }
}
