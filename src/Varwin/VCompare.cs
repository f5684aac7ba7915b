/*
 * When one side is a number and the other is a number or null, both are compared as doubles, so an
 * int 2 equals a float 2.0. Other pairs go to Comparer.Default for ordering, while Equals uses
 * value equality or reference identity.
 */
using System;
using System.Collections;
using System.Globalization;

namespace Varwin
{
    /// <summary>
    /// The logic blocks' comparisons: numbers by value (an unset value counts as 0), strings and
    /// other values by equality, objects by identity.
    /// </summary>
    public static class VCompare
    {
        public static new bool Equals(object a, object b)
        {
            if (IsNumeric(a, b))
            {
                return Compare(a, b) == 0;
            }

            // Two nulls reach this line and are equal through ReferenceEquals. Null against 0
            // never gets here: IsNumeric sends that pair to Compare, where null becomes 0, so 0 ==
            // 0 holds.
            return a is ValueType || a is string ? object.Equals(a, b) : ReferenceEquals(a, b);
        }

        public static bool NotEquals(object a, object b) => !Equals(a, b);

        public static bool Less(object a, object b) => Compare(a, b) < 0;

        public static bool LessOrEquals(object a, object b) => Compare(a, b) <= 0;

        public static bool Greater(object a, object b) => Compare(a, b) > 0;

        public static bool GreaterOrEquals(object a, object b) => Compare(a, b) >= 0;

        /// <summary>The truth of a block's value: false for null, false, 0, "" and empty lists.</summary>
        public static bool NotEmpty(object value) => value switch
        {
            null => false,
            bool b => b,
            string s => s.Length > 0,
            ICollection c => c.Count > 0,
            _ when IsNumber(value) => ToDouble(value) != 0,
            _ => true
        };

        internal static bool IsNumber(object value) => value is sbyte or byte or short or ushort or int or uint
            or long or ulong or float or double or decimal;

        internal static double ToDouble(object value) => value == null ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);

        private static bool IsNumeric(object a, object b) => (a != null || b != null) && (a == null || IsNumber(a)) && (b == null || IsNumber(b));

        /// <summary>
        /// A string against a number goes to Comparer.Default, which throws ArgumentException
        /// because neither value's IComparable accepts the other type.
        /// </summary>
        private static int Compare(object a, object b) => IsNumeric(a, b) ? ToDouble(a).CompareTo(ToDouble(b)) : Comparer.Default.Compare(a, b);
    }
}
