using System;
using System.Globalization;

namespace Evvavo
{
    public static class ParseUtils
    {
        /// <summary>
        /// Reads typed text as a value of the type: numbers with either decimal separator, booleans,
        /// enum names and strings. Empty text and text out of the type's range fail.
        /// </summary>
        public static bool TryParse(string text, Type type, out object value)
        {
            value = null;
            if (type == typeof(string))
            {
                value = text ?? string.Empty;
                return true;
            }

            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            try
            {
                value = type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text.Replace(',', '.'), type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException || e is InvalidCastException)
            {
                return false;
            }
        }
    }
}
