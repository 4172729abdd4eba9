/*
 * Internal contract for a named binary writer that reports its length and current position. It has
 * two parallel families for the same value kinds: Append methods return a BinaryResult, while Put
 * methods return nothing. Only Append has a byte-array form. Streams and files can be written
 * whole or in part, and ReadBytes fills a caller's buffer. Flush and Finish are separate steps,
 * and the contract sets no order between them.
 */
using JQunxEw20a9egxR11d9;
using System.IO;
using System.Text;

namespace ValueWriting
{
	internal interface IValueWriter
	{
		string Name
		{
			get;
		}

		int GetLength();

		int GetPosition();

		BinaryResult AppendObject(object value);

		BinaryResult AppendByte(byte value);

		BinaryResult AppendChar(char value);

		BinaryResult AppendInt16(short value);

		BinaryResult AppendUInt16(ushort value);

		BinaryResult AppendInt32(int value);

		BinaryResult AppendUInt32(uint value);

		BinaryResult AppendInt64(long value);

		BinaryResult AppendUInt64(ulong value);

		BinaryResult AppendSingle(float value);

		BinaryResult AppendDouble(double value);

		BinaryResult AppendString(string value);

		BinaryResult AppendString(string value, Encoding encoding);

		BinaryResult AppendBytes(byte[] values);

		BinaryResult AppendChars(char[] values);

		BinaryResult AppendInt16Array(short[] values);

		BinaryResult AppendUInt16Array(ushort[] values);

		BinaryResult AppendInt32Array(int[] values);

		BinaryResult AppendUInt32Array(uint[] values);

		BinaryResult AppendInt64Array(long[] values);

		BinaryResult AppendUInt64Array(ulong[] values);

		BinaryResult AppendDoubleArray(double[] values);

		BinaryResult AppendSingleArray(float[] values);

		/// <summary>
		/// C# takes optional defaults from the static type at the call site, so calls through this
		/// interface get -1L and 0L even if an implementing class declares other defaults.
		/// </summary>
		BinaryResult AppendStream(Stream stream, long length = -1L);

		/// <summary>
		/// The file form also takes a starting offset, which defaults to 0L.
		/// </summary>
		BinaryResult AppendFile(string path, long offset = 0L, long length = -1L);

		void Flush();

		/// <summary>
		/// Three overloads of one operation; the shorter ones drop count, then offset, from the
		/// full buffer, offset and count form.
		/// </summary>
		void ReadBytes(byte[] buffer);

		void ReadBytes(byte[] buffer, int offset);

		void ReadBytes(byte[] buffer, int offset, int count);

		/// <summary>
		/// Unlike Flush, Finish returns a BinaryResult.
		/// </summary>
		BinaryResult Finish();

		/// <summary>
		/// Put counterparts of the Append methods above, with void returns.
		/// </summary>
		void PutObject(object value);

		void PutByte(byte value);

		void PutChar(char value);

		void PutInt16(short value);

		void PutUInt16(ushort value);

		void PutInt32(int value);

		void PutUInt32(uint value);

		void PutInt64(long value);

		void PutUInt64(ulong value);

		void PutSingle(float value);

		void PutDouble(double value);

		void PutString(string value);

		void PutString(string value, Encoding encoding);

		void PutChars(char[] values);

		void PutInt16Array(short[] values);

		void PutUInt16Array(ushort[] values);

		void PutInt32Array(int[] values);

		void PutUInt32Array(uint[] values);

		void PutInt64Array(long[] values);

		void PutUInt64Array(ulong[] values);

		void PutDoubleArray(double[] values);

		void PutSingleArray(float[] values);

		void PutStream(Stream stream, long length = -1L);

		void PutFile(string path, long offset = 0L, long length = -1L);
	}
}
