using System;
using System.Collections.Concurrent;
using System.Reflection;

namespace Evvavo.Core
{
    public static class ReflectionEx
    {
        private static readonly ConcurrentDictionary<(MemberInfo, Type, bool), Attribute> Attributes = new ConcurrentDictionary<(MemberInfo, Type, bool), Attribute>();

        /// <summary>
        /// The member's attribute of the type, looked up once per member.
        /// </summary>
        public static T FastGetCustomAttribute<T>(this MemberInfo member, bool inherit) where T : Attribute
        {
            return (T) Attributes.GetOrAdd((member, typeof(T), inherit), key => key.Item1.GetCustomAttribute(key.Item2, key.Item3));
        }
    }
}
