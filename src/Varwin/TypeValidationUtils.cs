namespace Varwin
{
    /// <summary>
    /// The error texts logged when a value from scene logic does not fit a wrapper's member.
    /// </summary>
    public static class TypeValidationUtils
    {
        public static string GetSetterValidateError(object wrapper, object value, string propertyName)
        {
            return $"{wrapper?.GetType().Name}.{propertyName}: cannot set value {Describe(value)}";
        }

        public static string GetMethodValidateError(object wrapper, object value, string methodName, int argumentIndex)
        {
            return $"{wrapper?.GetType().Name}.{methodName}: argument {argumentIndex} has wrong value {Describe(value)}";
        }

        private static string Describe(object value)
        {
            return value == null ? "null" : $"\"{value}\" of type {value.GetType().Name}";
        }
    }
}
