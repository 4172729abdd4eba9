/*
 * Hash algorithm contract with two ways to use it. The Compute methods hash a whole input in one
 * call and return an alm. The input can be a single value, an array, a string, a stream or a range
 * of a file. The incremental path calls Initialize first, then any number of Transform calls to
 * feed data, then TransformFinal to get the alm. Name, HashSize and BlockSize describe the
 * algorithm itself.
 */
using el;
using System.Security.Cryptography;
using System.Text;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Handle
{
    internal interface IHash
    {
        string Name { get; }

        int HashSize { get; }

        int BlockSize { get; }

        alm ComputeObject(object obj);

        alm ComputeByte(byte b);

        alm ComputeChar(char ch);

        alm ComputeShort(short s);

        alm ComputeUShort(ushort s);

        alm ComputeInt(int i);

        alm ComputeUInt(uint i);

        alm ComputeLong(long l);

        alm ComputeULong(ulong l);

        alm ComputeFloat(float f);

        alm ComputeDouble(double d);

        alm ComputeString(string s);

        /// <summary>
        /// The Encoding decides which bytes the string becomes, so the same text under two
        /// encodings can give different hashes.
        /// </summary>
        alm ComputeString(string s, Encoding enc);

        alm ComputeBytes(byte[] buf);

        alm ComputeChars(char[] buf);

        alm ComputeShorts(short[] buf);

        alm ComputeUShorts(ushort[] buf);

        alm ComputeInts(int[] buf);

        alm ComputeUInts(uint[] buf);

        alm ComputeLongs(long[] buf);

        alm ComputeULongs(ulong[] buf);

        alm ComputeDoubles(double[] buf);

        alm ComputeFloats(float[] buf);

        alm ComputeStream(System.IO.Stream stream, long len = -1);

        /// <summary>
        /// When omitted, startpos defaults to 0 and len to -1.
        /// </summary>
        alm ComputeFile(string fileName, long startpos = 0, long len = -1);

        void Initialize();

        void TransformBytes(byte[] buf);

        void TransformBytes(byte[] buf, int index);

        /// <summary>
        /// The three TransformBytes overloads differ only in how much of buf they are given: the
        /// whole array, a start index, or a start index with a count.
        /// </summary>
        void TransformBytes(byte[] buf, int index, int count);

        alm TransformFinal();

        void TransformObject(object obj);

        void TransformByte(byte b);

        void TransformChar(char ch);

        void TransformShort(short s);

        void TransformUShort(ushort us);

        void TransformInt(int i);

        void TransformUInt(uint i);

        void TransformLong(long l);

        void TransformULong(ulong l);

        void TransformFloat(float f);

        void TransformDouble(double d);

        void TransformString(string s);

        void TransformString(string s, Encoding enc);

        void TransformChars(char[] buf);

        void TransformShorts(short[] buf);

        void TransformUShorts(ushort[] buf);

        void TransformInts(int[] buf);

        void TransformUInts(uint[] buf);

        void TransformLongs(long[] buf);

        void TransformULongs(ulong[] buf);

        void TransformDoubles(double[] buf);

        void TransformFloats(float[] buf);

        void TransformStream(System.IO.Stream stream, long len = -1);

        void TransformFile(string fileName, long startpos = 0, long len = -1);
    }
}
