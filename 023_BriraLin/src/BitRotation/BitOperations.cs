/*
 * Rotates 32-bit and 64-bit unsigned values by ORing two opposite shifts, so bits pushed off one
 * end come back in at the other.
 */
namespace BitRotation
{
    using System;
    using System.Runtime.CompilerServices;

    internal static class BitOperations
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UInt32 RotateLeft(UInt32 value, Int32 shift)
        {
            // Example: RotateLeft(0x80000001, 1) gives 0x00000003. A shift of 0 returns value
            // unchanged, because C# masks the 32-bit shift count and 32 - 0 becomes 0.
            return (value << shift) | (value >> (32 - shift));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UInt32 RotateRight(UInt32 value, Int32 shift)
        {
            return (value >> shift) | (value << (32 - shift));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UInt64 RotateRightUInt64(UInt64 value, Int32 shift)
        {
            return (value >> shift) | (value << (64 - shift));
        }
    }
}
