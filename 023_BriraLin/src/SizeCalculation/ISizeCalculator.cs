/*
 * Internal contract returning an int size for each primitive, string and primitive-array kind.
 * These mirror IValueWriter's append methods, without the object, stream or file forms. Each
 * method takes the value itself, not just its type.
 */
namespace SizeCalculation
{
	internal interface ISizeCalculator
	{
		int SizeOfByte(byte value);

		int SizeOfChar(char value);

		int SizeOfInt16(short value);

		int SizeOfUInt16(ushort value);

		int SizeOfInt32(int value);

		int SizeOfUInt32(uint value);

		int SizeOfInt64(long value);

		int SizeOfUInt64(ulong value);

		int SizeOfSingle(float value);

		int SizeOfDouble(double value);

		/// <summary>
		/// Takes no encoding, unlike the AppendString overload, so the size rests on whatever
		/// encoding the implementation fixes.
		/// </summary>
		int SizeOfString(string value);

		int SizeOfBytes(byte[] values);

		int SizeOfChars(char[] values);

		int SizeOfInt16Array(short[] values);

		int SizeOfUInt16Array(ushort[] values);

		int SizeOfInt32Array(int[] values);

		int SizeOfUInt32Array(uint[] values);

		int SizeOfInt64Array(long[] values);

		int SizeOfUInt64Array(ulong[] values);

		int SizeOfDoubleArray(double[] values);

		int SizeOfSingleArray(float[] values);
	}
}
