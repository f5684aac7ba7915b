using System;

namespace Varwin
{
    public static class DynamicCast
    {
        public static bool TypeIsNumeric(Type type) => type == typeof(decimal) || type.IsPrimitive && type != typeof(bool) && type != typeof(char) && type != typeof(IntPtr) && type != typeof(UIntPtr);

        public static bool TypeIsFloatingPointNumeric(Type type) => type == typeof(float) || type == typeof(double) || type == typeof(decimal);
    }
}
