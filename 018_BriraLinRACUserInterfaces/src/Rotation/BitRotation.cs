/*
 * Rotates the bits of 32- and 64-bit unsigned integers by combining a shift with the opposite
 * shift over the remaining width.
 */
using System.Runtime.CompilerServices;

namespace Rotation
{
	internal static class BitRotation
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint RotateLeft32(uint value, int count)
		{
			// C# masks shift counts to five bits, so count 0 gives value | value, the value
			// unchanged; RotateLeft32(0x80000001, 1) gives 0x00000003.
			return value << count | value >> 32 - count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint RotateRight32(uint value, int count)
		{
			return value >> count | value << 32 - count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ulong RotateRight64(ulong value, int count)
		{
			return value >> count | value << 64 - count;
		}
	}
}
