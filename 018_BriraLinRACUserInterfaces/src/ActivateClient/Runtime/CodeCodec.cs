// Stands in for the code codec and the RSA wrapper of the licence encryption runtime
// (BriraLin.EncryptionService), which is not part of this build. ClientActivate decodes an
// activation code with them; nothing is decoded or decrypted here: every call throws, so a code is
// never accepted.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace BriraLin.EncryptionService
{
    public class Base35And10Encryption
    {
        public Base35And10Encryption(uint seed, string alphabet)
        {
        }

        public byte[] DecryptString(string text, int groupLength, int blockLength)
        {
            throw new LicenceRuntimeUnavailableException("the activation code decoder");
        }

        public string EncryptData(byte[] data, int blockLength, int groupLength)
        {
            throw new LicenceRuntimeUnavailableException("the activation code encoder");
        }
    }

    public sealed class RsaCryptor : IDisposable
    {
        public RsaCryptor(string keyXml)
        {
            throw new LicenceRuntimeUnavailableException("the RSA key of the code check");
        }

        public byte[] Decrypt(byte[] data, byte[] key, int offset)
        {
            throw new LicenceRuntimeUnavailableException("the code decryption");
        }

        public RSACryptoServiceProvider GetProvider()
        {
            throw new LicenceRuntimeUnavailableException("the code signature check");
        }

        public void Dispose()
        {
        }
    }

    public static class ByteArrayUtility
    {
        public static byte[] TerminalFlag
        {
            get { throw new LicenceRuntimeUnavailableException("the code's end marker"); }
        }

        public static int Compare(byte[] left, byte[] right)
        {
            throw new LicenceRuntimeUnavailableException("the code comparison");
        }

        public static int Compare(byte[] left, int leftIndex, byte[] right, int rightIndex, int length)
        {
            throw new LicenceRuntimeUnavailableException("the code comparison");
        }

        public static IList<int> DecodeIndexes(byte[] data, int index, int length)
        {
            throw new LicenceRuntimeUnavailableException("the library index decoder");
        }

        public static byte[] EncodeIndexes(IList<int> indexes)
        {
            throw new LicenceRuntimeUnavailableException("the library index encoder");
        }
    }
}
