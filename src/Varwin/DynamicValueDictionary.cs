using System.Collections.Generic;

namespace Varwin
{
    /// <summary>
    /// Values of the types' value lists by their full names, as scene logic asks for them.
    /// </summary>
    public static class DynamicValueDictionary
    {
        private static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static void Set(string key, object value)
        {
            Values[key] = value;
        }

        public static object Get(string key)
        {
            return Values.TryGetValue(key, out object value) ? value : null;
        }
    }
}
