/*
 * Tests with IsAssignableFrom whether a type can be used as the given interface.
 */
using System;

namespace Evvavo
{
    public static class TypeEx
    {
        public static bool ImplementInterface(Type type, Type interfaceType) => interfaceType.IsAssignableFrom(type);

        public static bool ImplementsInterface<T>(this Type type) => ImplementInterface(type, typeof(T));
    }
}
