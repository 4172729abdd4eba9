/*
 * Converts between primitive values, arrays of them, strings, hex text and byte arrays. Methods
 * without a byte-order suffix rely on BitConverter and Buffer.BlockCopy, so their bytes follow the
 * platform's native order. The BigEndian variants build or split values byte by byte, most
 * significant first, and give the same layout on any platform. Most To... methods allocate a
 * result sized from the length or count and hand it to a matching Copy... method, which callers
 * can also use to fill an existing array at an index. ToBytes looks at the runtime type of a boxed
 * value and sends it to the matching per-type converter.
 */
namespace ByteConversion
{
    using System;
    using System.Text;
    using System.Runtime.CompilerServices;

    internal static class ByteConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] ToBytes(Object value)
        {
            // An is-test on a boxed scalar matches only that exact value type, so an Int32 never
            // falls into the UInt32 branch. Each scalar goes through BitConverter in native byte
            // order.
            if (value is Byte)
            {
                return new[] { (Byte)value };
            }

            if (value is Int16)
            {
                return BitConverter.GetBytes((Int16)value);
            }

            if (value is UInt16)
            {
                return BitConverter.GetBytes((UInt16)value);
            }

            if (value is Char)
            {
                return BitConverter.GetBytes((Char)value);
            }

            if (value is Int32)
            {
                return BitConverter.GetBytes((Int32)value);
            }

            if (value is UInt32)
            {
                return BitConverter.GetBytes((UInt32)value);
            }

            if (value is Int64)
            {
                return BitConverter.GetBytes((Int64)value);
            }

            if (value is UInt64)
            {
                return BitConverter.GetBytes((UInt64)value);
            }

            if (value is Single)
            {
                return BitConverter.GetBytes((Single)value);
            }

            if (value is Double)
            {
                return BitConverter.GetBytes((Double)value);
            }

            if (value is String)
            {
                // A string becomes its raw UTF-16 code units, two bytes per char, with no encoding
                // step.
                return StringToUnicodeBytes((String)value);
            }

            if (value is Byte[])
            {
                // The array is cloned, so the caller can change the returned bytes without
                // altering the array passed in.
                return (Byte[])((Byte[])value).Clone();
            }

            // Integer arrays are matched by exact element type. Seen through Object, the CLR lets
            // an is-test on an array accept a same-sized signed or unsigned integer array, so
            // Int16[] and UInt16[] (likewise Int32/UInt32 and Int64/UInt64) would otherwise be
            // confused.
            if (value.GetType().IsArray && value.GetType().GetElementType() == typeof(Int16))
            {
                return Int16ArrayToBytes((Int16[])value);
            }

            if (value.GetType().IsArray && value.GetType().GetElementType() == typeof(UInt16))
            {
                return UInt16ArrayToBytes((UInt16[])value);
            }

            if (value is Char[])
            {
                return CharArrayToBytes((Char[])value);
            }

            if (value.GetType().IsArray && value.GetType().GetElementType() == typeof(Int32))
            {
                return Int32ArrayToBytes((Int32[])value);
            }

            if (value.GetType().IsArray && value.GetType().GetElementType() == typeof(UInt32))
            {
                return UInt32ArrayToBytes((UInt32[])value);
            }

            if (value.GetType().IsArray && value.GetType().GetElementType() == typeof(Int64))
            {
                return Int64ArrayToBytes((Int64[])value);
            }

            if (value.GetType().IsArray && value.GetType().GetElementType() == typeof(UInt64))
            {
                return UInt64ArrayToBytes((UInt64[])value);
            }

            if (value is Single[])
            {
                return SingleArrayToBytes((Single[])value);
            }

            if (value is Double[])
            {
                return DoubleArrayToBytes((Double[])value);
            }

            // Any type not listed above, such as Boolean or Decimal, ends here. A null value never
            // reaches this line: it fails every is-test, and the GetType call in the array checks
            // throws NullReferenceException first.
            throw new ArgumentException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UInt32[] ToUInt32Array(Byte[] data, Int32 offset = 0, Int32 length = -1)
        {
            // A length of -1 means the whole array, so data.Length bytes are then copied starting
            // at offset. In every case offset plus length must stay within data.
            if (length == -1)
            {
                length = data.Length;
            }

            // Integer division drops a partial word: length 10 gives 2 elements, but BlockCopy
            // still copies all 10 bytes. So length must be a multiple of 4, or the copy does not
            // fit into result and throws.
            UInt32[] result = new UInt32[length / 4];
            CopyToUInt32Array(data, offset, length, result);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyToUInt32Array(Byte[] data, Int32 offset, Int32 length, UInt32[] result)
        {
            // Copies raw bytes into result from element 0, so each UInt32 takes the platform's
            // native byte order. Both offset and length count bytes.
            Buffer.BlockCopy(data, offset, result, 0, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UInt64[] ToUInt64Array(Byte[] data, Int32 offset = 0, Int32 length = -1)
        {
            if (length == -1)
            {
                length = data.Length;
            }

            // Each UInt64 takes 8 bytes, so length must be a multiple of 8 for the full byte count
            // to fit into result.
            UInt64[] result = new UInt64[length / 8];
            CopyToUInt64Array(data, offset, length, result, 0);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyToUInt64Array(Byte[] data, Int32 offset, Int32 length, UInt64[] result, Int32 index)
        {
            // index is an element position in result, while BlockCopy needs a byte offset, hence
            // index * 8.
            Buffer.BlockCopy(data, offset, result, index * 8, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UInt32[] ToUInt32ArrayBigEndian(Byte[] data, Int32 offset, Int32 length)
        {
            UInt32[] result = new UInt32[length / 4];
            CopyToUInt32ArrayBigEndian(data, offset, length, result, 0);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyToUInt32ArrayBigEndian(Byte[] data, Int32 offset, Int32 length, UInt32[] result, Int32 index)
        {
            Int32 position = index;

            // Each pass consumes four bytes and subtracts 4 from length, so length must be a
            // multiple of 4. Example: bytes 12 34 56 78 become 0x12345678.
            for (; length > 0; length -= 4)
            {
                // C# evaluates operands left to right, so the four post-increments read
                // consecutive bytes, and the first byte lands in bits 24 to 31.
                result[position++] = (UInt32)((data[offset++] << 24) | (data[offset++] << 16) | (data[offset++] << 8) | data[offset++]);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UInt64 ToUInt64BigEndian(Byte[] data, Int32 offset)
        {
            // Each byte is widened to UInt64 before shifting, because an int shift by 56 would
            // have its count masked to 24. Example: bytes 01 02 03 04 05 06 07 08 give
            // 0x0102030405060708.
            return ((UInt64)data[offset++] << 56) | ((UInt64)data[offset++] << 48) | ((UInt64)data[offset++] << 40) | ((UInt64)data[offset++] << 32) | ((UInt64)data[offset++] << 24) | ((UInt64)data[offset++] << 16) | ((UInt64)data[offset++] << 8) | data[offset];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UInt64 ToUInt64(Byte[] data, Int32 offset)
        {
            // Reads eight bytes at offset in native byte order. Contrast ToUInt64BigEndian, which
            // reads most significant first.
            return BitConverter.ToUInt64(data, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UInt32 ToUInt32BigEndian(Byte[] data, Int32 offset)
        {
            // The top two bytes are combined as an int and then cast. When the first byte is 0x80
            // or more that int is negative, and in the default unchecked context the cast keeps
            // its bits, so 80 00 00 00 gives 0x80000000.
            return ((UInt32)((data[offset++] << 24) | (data[offset++] << 16))) | ((UInt32)data[offset++] << 8) | data[offset];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UInt32 ToUInt32LittleEndian(Byte[] data, Int32 offset = 0)
        {
            // The least significant byte comes first, whatever the platform's byte order: bytes 04
            // 03 02 01 give 0x01020304.
            return ((UInt32)(data[offset++] | (data[offset++] << 8))) | ((UInt32)data[offset++] << 16) | ((UInt32)data[offset] << 24);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UInt64[] ToUInt64ArrayBigEndian(Byte[] data, Int32 offset, Int32 length)
        {
            UInt64[] result = new UInt64[length / 8];
            CopyToUInt64ArrayBigEndian(data, offset, length, result);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyToUInt64ArrayBigEndian(Byte[] data, Int32 offset, Int32 length, UInt64[] result)
        {
            Int32 position = 0;

            // Eight bytes are consumed per pass, most significant first, and the values are
            // written from result[0]. length must be a multiple of 8.
            for (; length > 0; length -= 8)
            {
                result[position++] = ((UInt64)data[offset++] << 56) | ((UInt64)data[offset++] << 48) | ((UInt64)data[offset++] << 40) | ((UInt64)data[offset++] << 32) | ((UInt64)data[offset++] << 24) | ((UInt64)data[offset++] << 16) | ((UInt64)data[offset++] << 8) | data[offset++];
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] UInt32ArrayToBytesBigEndian(UInt32[] values, Int32 offset = 0, Int32 count = -1)
        {
            // Here offset and count count elements of values, not bytes. A count of -1 takes
            // values.Length.
            if (count == -1)
            {
                count = values.Length;
            }

            Byte[] result = new Byte[count * 4];
            Int32 position = 0;

            // Each value is written most significant byte first, so 0x0A0B0C0D becomes 0A 0B 0C 0D
            // on any platform.
            while (count > 0)
            {
                result[position++] = (Byte)(values[offset] >> 24);
                result[position++] = (Byte)(values[offset] >> 16);
                result[position++] = (Byte)(values[offset] >> 8);
                result[position++] = (Byte)values[offset];
                count--;
                offset++;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] UInt32ArrayToBytes(UInt32[] values, Int32 offset = 0, Int32 count = -1)
        {
            if (count == -1)
            {
                count = values.Length;
            }

            Byte[] result = new Byte[count * 4];
            // BlockCopy works in bytes, so the element offset and count are scaled by 4. The
            // output keeps native byte order.
            Buffer.BlockCopy(values, offset * 4, result, 0, count * 4);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] UInt64ArrayToBytes(UInt64[] values, Int32 offset = 0, Int32 count = -1)
        {
            if (count == -1)
            {
                count = values.Length;
            }

            Byte[] result = new Byte[count * 8];
            Buffer.BlockCopy(values, offset * 8, result, 0, count * 8);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] UInt64ArrayToBytesBigEndian(UInt64[] values, Int32 offset = 0, Int32 count = -1)
        {
            if (count == -1)
            {
                count = values.Length;
            }

            Byte[] result = new Byte[count * 8];
            Int32 position = 0;

            // Example: 0x0102030405060708 becomes 01 02 03 04 05 06 07 08, the layout that
            // ToUInt64ArrayBigEndian reads back.
            while (count > 0)
            {
                result[position++] = (Byte)(values[offset] >> 56);
                result[position++] = (Byte)(values[offset] >> 48);
                result[position++] = (Byte)(values[offset] >> 40);
                result[position++] = (Byte)(values[offset] >> 32);
                result[position++] = (Byte)(values[offset] >> 24);
                result[position++] = (Byte)(values[offset] >> 16);
                result[position++] = (Byte)(values[offset] >> 8);
                result[position++] = (Byte)values[offset];
                count--;
                offset++;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] UInt32ToBytes(UInt32 value)
        {
            Byte[] buffer = new Byte[4];
            // The UInt32 widens implicitly to the UInt64 parameter of CopyUInt32ToBytes.
            CopyUInt32ToBytes(value, buffer, 0);
            return buffer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyUInt32ToBytes(UInt64 value, Byte[] buffer, Int32 offset)
        {
            // BitConverter produces eight bytes for the UInt64, and only the first four are
            // copied. On little-endian platforms those four are the low 32 bits.
            Array.Copy(BitConverter.GetBytes(value), 0, buffer, offset, 4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] UInt64ToBytes(UInt64 value)
        {
            Byte[] buffer = new Byte[8];
            CopyUInt64ToBytes(value, buffer, 0);
            return buffer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyUInt64ToBytes(UInt64 value, Byte[] buffer, Int32 offset)
        {
            // Copies all eight native-order bytes, so buffer needs room for eight bytes at offset.
            Array.Copy(BitConverter.GetBytes(value), 0, buffer, offset, 8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteUInt64BigEndian(UInt64 value, Byte[] buffer, Int32 offset)
        {
            // Writes exactly eight bytes at offset, most significant first, which is the layout
            // ToUInt64BigEndian reads.
            buffer[offset++] = (Byte)(value >> 56);
            buffer[offset++] = (Byte)(value >> 48);
            buffer[offset++] = (Byte)(value >> 40);
            buffer[offset++] = (Byte)(value >> 32);
            buffer[offset++] = (Byte)(value >> 24);
            buffer[offset++] = (Byte)(value >> 16);
            buffer[offset++] = (Byte)(value >> 8);
            buffer[offset++] = (Byte)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] StringToUnicodeBytes(String value)
        {
            // There is no encoding and no terminator, so "ab" gives 4 bytes and an empty string
            // gives an empty array.
            Byte[] result = new Byte[value.Length * 2];
            Buffer.BlockCopy(value.ToCharArray(), 0, result, 0, result.Length);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] StringToBytes(String value, Encoding encoding)
        {
            // Unlike StringToUnicodeBytes, the byte count here depends on the encoding passed in.
            return encoding.GetBytes(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] CharArrayToBytes(Char[] values)
        {
            // Two bytes per element, copied from the array's memory as it is. The Int16, UInt16
            // and Int32 versions below work the same way with their own element sizes.
            Byte[] result = new Byte[values.Length * 2];
            Buffer.BlockCopy(values, 0, result, 0, result.Length);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] Int16ArrayToBytes(Int16[] values)
        {
            Byte[] result = new Byte[values.Length * 2];
            Buffer.BlockCopy(values, 0, result, 0, result.Length);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] UInt16ArrayToBytes(UInt16[] values)
        {
            Byte[] result = new Byte[values.Length * 2];
            Buffer.BlockCopy(values, 0, result, 0, result.Length);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] Int32ArrayToBytes(Int32[] values)
        {
            Byte[] result = new Byte[values.Length * 4];
            Buffer.BlockCopy(values, 0, result, 0, values.Length * 4);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] Int64ArrayToBytes(Int64[] values, Int32 offset = 0, Int32 count = -1)
        {
            if (count == -1)
            {
                count = values.Length;
            }

            Byte[] result = new Byte[count * 8];
            // offset and count are element positions, so they are scaled by 8 into the byte
            // positions BlockCopy expects.
            Buffer.BlockCopy(values, offset * 8, result, 0, count * 8);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] DoubleArrayToBytes(Double[] values, Int32 offset = 0, Int32 count = -1)
        {
            if (count == -1)
            {
                count = values.Length;
            }

            Byte[] result = new Byte[count * 8];
            Buffer.BlockCopy(values, offset * 8, result, 0, count * 8);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] SingleArrayToBytes(Single[] values, Int32 offset = 0, Int32 count = -1)
        {
            if (count == -1)
            {
                count = values.Length;
            }

            Byte[] result = new Byte[count * 4];
            Buffer.BlockCopy(values, offset * 4, result, 0, count * 4);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UInt64[] SingleArrayToUInt64Array(Single[] values, Int32 offset = 0, Int32 count = -1)
        {
            if (count == -1)
            {
                count = values.Length;
            }

            // Two 4-byte Singles pack into one 8-byte UInt64, so 4 Singles give 2 elements. count
            // must be even, or the bytes copied exceed result's size.
            UInt64[] result = new UInt64[count / 2];
            CopySingleArrayToUInt64Array(values, offset, count, result, 0);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopySingleArrayToUInt64Array(Single[] values, Int32 offset, Int32 count, UInt64[] result, Int32 index)
        {
            // Copies the floats' raw IEEE bit patterns, not converted numbers. index counts UInt64
            // elements and is scaled to bytes by 8.
            Buffer.BlockCopy(values, offset * 4, result, index * 8, count * 4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Byte[] HexToBytes(String hex)
        {
            // Dashes are removed first, so both "0A-FF" and "0AFF" parse to { 0x0A, 0xFF }.
            hex = hex.Replace("-", "");
            // Integer division means the last character of an odd-length string is ignored.
            Byte[] result = new Byte[hex.Length / 2];

            for (Int32 i = 0; i < result.Length; i++)
            {
                // Each two-character pair is parsed as hex, and a pair that is not hex makes
                // Byte.Parse throw FormatException.
                result[i] = Byte.Parse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static String BytesToHex(Byte[] data, Boolean grouped = true)
        {
            // BitConverter.ToString yields dash-separated pairs such as "01-02-03".
            String hex = BitConverter.ToString(data).ToUpper();
            if (grouped)
            {
                String[] parts = BitConverter.ToString(data).ToUpper().Split('-');
                hex = "";

                // (parts.Length + 3) / 4 rounds up to whole groups of four bytes: six bytes give 2
                // groups, so 01 through 06 becomes "01020304-0506". Empty data gives one empty
                // part and the result "".
                for (Int32 i = 0; i < (parts.Length + 3) / 4; i++)
                {
                    if (i != 0)
                    {
                        hex += "-";
                    }

                    for (Int32 j = i * 4; j < (i * 4) + 4 && j < parts.Length; j++)
                    {
                        hex += parts[j];
                    }
                }
            }
            else
            {
                // Without grouping all dashes are dropped, so "01-02-03" becomes "010203".
                hex = hex.Replace("-", "");
            }

            return hex;
        }
    }
}
