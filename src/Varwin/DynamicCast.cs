/*
 * Converts the logic's untyped values to numbers, booleans and vectors, and tells numeric types
 * apart.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Varwin
{
    /// <summary>Conversions of the logic blocks' untyped values.</summary>
    public static class DynamicCast
    {
        /// <summary>
        /// Numeric means decimal or any primitive except bool, char and the two pointer-sized
        /// types.
        /// </summary>
        public static bool TypeIsNumeric(Type type) => type == typeof(decimal) || type.IsPrimitive && type != typeof(bool) && type != typeof(char) && type != typeof(IntPtr) && type != typeof(UIntPtr);

        public static bool TypeIsFloatingPointNumeric(Type type) => type == typeof(float) || type == typeof(double) || type == typeof(decimal);

        /// <summary>
        /// The invariant culture makes the string "1.5" read as 1.5 whatever the machine's locale.
        /// </summary>
        public static float ConvertToFloat(object value) => Convert.ToSingle(value, CultureInfo.InvariantCulture);

        public static bool ConvertToBoolean(object value) => VCompare.NotEmpty(value);

        public static Vector3 ConvertToVector3(object x, object y, object z) => new Vector3(ConvertToFloat(x), ConvertToFloat(y), ConvertToFloat(z));
    }
}
