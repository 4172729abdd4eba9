/*
 * Declares a class whose Initialize method and both constructors are empty, so calling them does
 * nothing beyond loading the type.
 */
namespace RuntimeSupport
{
    class RuntimeInit
    {
        static bool initialized;
        /// <summary>
        /// NoInlining makes the JIT keep each of these as a real call rather than folding it into
        /// the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RuntimeInit()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RuntimeInit()
        {
        }
    }
}
