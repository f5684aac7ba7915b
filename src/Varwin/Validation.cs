/*
 * Decides whether a value can be passed as a given type: a value of that type passes as it is;
 * otherwise only a number bound for a number type is converted.
 */
using System;

namespace Varwin
{
    /// <summary>
    /// Checks a value that scene logic hands to a wrapper against the type the member takes.
    /// </summary>
    public static class Validation
    {
        public static bool ValidateAndConvert(object value, Type targetType, out object convertedValue)
        {
            convertedValue = null;
            if (value == null)
            {
                // int? is a value type too, so null is refused for it.
                return !targetType.IsValueType;
            }

            if (targetType.IsInstanceOfType(value))
            {
                convertedValue = value;
                return true;
            }

            if (!IsNumber(value.GetType()) || !IsNumber(targetType))
            {
                return false;
            }

            try
            {
                // ChangeType rounds to nearest with ties to even, so 2.5 becomes int 2 and 3.5
                // becomes 4; 300 to byte overflows and gives false.
                convertedValue = Convert.ChangeType(value, targetType);
                return true;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        private static bool IsNumber(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    // An enum reports its underlying type's code, so this keeps enums out of the
                    // conversion.
                    return !type.IsEnum;
                default:
                    return false;
            }
        }
    }
}
