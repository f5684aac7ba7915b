/*
 * Sum, Subtraction, Multiply and Negative go through Apply, which works in long unless either side
 * is a float, double or decimal; Division, Pow, Sqrt and the rest work in double. Number refuses a
 * non-null value that VCompare does not take as a number.
 */
using System;

namespace Varwin
{
    /// <summary>
    /// The logic blocks' arithmetic on untyped values: whole numbers stay whole, an unset value
    /// counts as 0.
    /// </summary>
    public static class VMath
    {
        private static readonly Random Random = new Random();

        public static object Sum(object a, object b) => Apply(a, b, (x, y) => x + y, (x, y) => x + y);

        public static object Subtraction(object a, object b) => Apply(a, b, (x, y) => x - y, (x, y) => x - y);

        public static object Multiply(object a, object b) => Apply(a, b, (x, y) => x * y, (x, y) => x * y);

        public static object Division(object a, object b) => Number(a) / Number(b);

        public static object Negative(object a) => Apply(0, a, (x, y) => x - y, (x, y) => x - y);

        public static object Pow(object a, object b) => Math.Pow(Number(a), Number(b));

        public static object Sqrt(object a) => Math.Sqrt(Number(a));

        /// <summary>A random whole number from min to max, both ends included.</summary>
        public static int RandomInt(object min, object max) => Random.Next((int) Number(min), (int) Number(max) + 1);

        public static bool IsEven(object a) => Number(a) % 2 == 0;

        /// <summary>
        /// The remainder keeps the sign of the dividend, so -3 % 2 is -1, and Abs lets negative odd
        /// numbers pass.
        /// </summary>
        public static bool IsOdd(object a) => Math.Abs(Number(a) % 2) == 1;

        public static bool IsWhole(object a) => Number(a) % 1 == 0;

        private static double Number(object value)
        {
            if (value != null && !VCompare.IsNumber(value))
            {
                throw new ArgumentException($"{value} is not a number");
            }

            return VCompare.ToDouble(value);
        }

        private static object Apply(object a, object b, Func<long, long, long> whole, Func<double, double, double> real)
        {
            double x = Number(a), y = Number(b);
            // An unset side is tested as int 0, so it never makes the result a real number by
            // itself.
            if ((a ?? 0) is float or double or decimal || (b ?? 0) is float or double or decimal)
            {
                return real(x, y);
            }

            long result = whole((long) x, (long) y);
            // Example: 2000000000 + 2000000000 is 4000000000, beyond int, so a long comes back; 2
            // + 3 comes back as int 5.
            return result is >= int.MinValue and <= int.MaxValue ? (object) (int) result : result;
        }
    }
}
