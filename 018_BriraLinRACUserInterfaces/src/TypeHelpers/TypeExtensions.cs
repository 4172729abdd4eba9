/*
 * Extension methods that flip Type.IsAssignableFrom so a check reads from source type to target
 * type; both methods give the same result.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace TypeHelpers {
    [DebuggerStepThrough]
    static class TypeExtensions {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAssignableTo(this Type type, Type targetType)
        {
            // Argument order is reversed from IsAssignableFrom:
            // typeof(string).IsAssignableTo(typeof(object)) is true, but the reverse call is
            // false.
            return targetType.IsAssignableFrom(type);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAssignableToType(this Type type, Type targetType)
        {
            return targetType.IsAssignableFrom(type);
        }
    }
}
