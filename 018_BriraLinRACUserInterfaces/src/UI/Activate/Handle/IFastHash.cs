/*
 * Hash contract that turns one primitive value, a string, or an array of a primitive type into an
 * int hash, with one method per input type. How null or empty input is treated is left to each
 * implementer.
 */
using System.Security.Cryptography;

using BriraLin.Framework.Security.Cryptography;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Handle
{
    /// <summary>
    /// 计算Hash值——哈希算法接口
    /// </summary>
    internal interface IFastHash
    {
        int HashByte(byte value);

        int HashChar(char value);

        int HashShort(short value);

        int HashUShort(ushort value);

        int HashInt(int value);

        int HashUInt(uint value);

        int HashLong(long value);

        int HashULong(ulong value);

        int HashFloat(float value);

        int HashDouble(double value);

        int HashString(string value);

        /// <summary>
        /// Each array overload returns a single int for the whole array, not one per element.
        /// </summary>
        int HashBytes(byte[] value);

        int HashChars(char[] value);

        int HashShorts(short[] value);

        int HashUShorts(ushort[] value);

        int HashInts(int[] value);

        int HashUInts(uint[] value);

        int HashLongs(long[] value);

        int HashULongs(ulong[] value);

        int HashDoubles(double[] value);

        int HashFloats(float[] value);
    }
}
