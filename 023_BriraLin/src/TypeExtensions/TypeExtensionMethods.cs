/*
 * Both methods report whether a value of type can be stored in a variable of target, by asking
 * target.IsAssignableFrom(type). For example, String is assignable to Object, but not the reverse.
 */
namespace TypeExtensions
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    [DebuggerStepThrough]
    internal static class TypeExtensionMethods
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsAssignableTo(this Type type, Type target)
        {
            return target.IsAssignableFrom(type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsCompatibleWith(this Type type, Type target)
        {
            return target.IsAssignableFrom(type);
        }
    }
}
