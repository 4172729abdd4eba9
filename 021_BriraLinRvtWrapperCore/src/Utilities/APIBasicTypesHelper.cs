/*
 * Offers one static test that reports whether a double is NaN or infinite.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BriraLin.RvtWrapper.Core.Utilities
{
    internal class APIBasicTypesHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsDoubleNanOrInfinity(double value)
        {
            // True for NaN and both infinities; every finite value, zero included, gives false.
            return Double.IsNaN(value) || Double.IsInfinity(value);
        }
    }
}
