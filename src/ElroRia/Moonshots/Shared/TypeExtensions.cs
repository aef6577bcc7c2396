/*
 * Tells whether a type equals or derives from another; interfaces it implements don't count.
 */
using System;

namespace ElroRia.Moonshots.Shared
{
    public static class TypeExtensions
    {
        public static bool IsSameOrSubclass(this Type thisType, Type type)
        {
            return thisType.IsSubclassOf(type) || thisType == type;
        }
    }
}
