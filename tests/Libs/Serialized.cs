/*
 * Reflection helper that writes a named instance field on an object and returns that object, so
 * calls chain as Set(...).Set(...).
 */
using System;
using System.Reflection;

namespace PlatformTests.Libs
{
    /// <summary>
    /// Sets a component's serialized private field, as a scene or prefab would.
    /// </summary>
    public static class Serialized
    {
        public static T Set<T>(this T target, string field, object value)
        {
            // Walks up through the base types because GetField does not return private fields
            // declared in a base class; a name found nowhere ends in MissingFieldException.
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return target;
                }
            }

            throw new MissingFieldException(target.GetType().Name, field);
        }
    }
}
