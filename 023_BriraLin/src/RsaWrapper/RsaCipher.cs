/*
 * Encrypts and decrypts bytes and text with an RSACryptoServiceProvider, passing false to Encrypt
 * and Decrypt, which selects PKCS#1 v1.5 padding. Keys are exchanged as the provider's XML form
 * encrypted by a RijndaelCipher. The Export methods produce such strings, and both the constructor
 * and each operation's encryptedKey argument decrypt and load one. Loading a key replaces the
 * provider's key, and that key stays in use for later calls on the same instance.
 */
namespace RsaWrapper
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using Cryptography;

    internal class RsaCipher : IDisposable
    {
        private readonly RSACryptoServiceProvider rsa;
        private readonly RijndaelCipher keyCipher;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            this.keyCipher.Dispose();
            this.rsa.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RsaCipher(string encryptedKey = null)
        {
            this.rsa = new RSACryptoServiceProvider();
            this.keyCipher = new RijndaelCipher((Byte[])null, (Byte[])null);

            // Without an encrypted key, the provider keeps the key pair it creates for itself,
            // which ExportPrivateKey can then save.
            if (!String.IsNullOrEmpty(encryptedKey))
            {
                String keyXml = this.keyCipher.DecryptText(encryptedKey);
                this.rsa.FromXmlString(keyXml);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RSACryptoServiceProvider Provider()
        {
            // Returns the live provider rather than a copy. Changing its key affects this cipher,
            // and Dispose disposes it too.
            return this.rsa;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal String ExportPublicKey()
        {
            // Passing false exports only the modulus and exponent, so the result can be used to
            // encrypt but not to decrypt.
            String keyXml = this.rsa.ToXmlString(false);
            return this.keyCipher.EncryptText(keyXml);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal String ExportPrivateKey()
        {
            String keyXml = this.rsa.ToXmlString(true);
            return this.keyCipher.EncryptText(keyXml);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Byte[] EncryptBytes(Byte[] data, String encryptedKey = null)
        {
            if (!String.IsNullOrEmpty(encryptedKey))
            {
                this.rsa.FromXmlString(this.keyCipher.DecryptText(encryptedKey));
            }

            // Each encrypted block is KeySize / 8 bytes, and PKCS#1 v1.5 padding uses 11 of them.
            // With a 1024-bit key, 128-byte blocks carry at most 117 input bytes.
            Int32 blockSize = this.rsa.KeySize / 8;
            Int32 maxChunk = blockSize - 11;

            if (data.Length <= maxChunk)
            {
                return this.rsa.Encrypt(data, false);
            }

            List<Byte> result = new List<Byte>();
            // Longer input is cut into maxChunk pieces, each encrypted on its own, and the blocks
            // are concatenated. Example: 300 bytes under a 1024-bit key become pieces of 117, 117
            // and 66 bytes and 384 output bytes.
            for (Int32 offset = 0; offset < data.Length;)
            {
                Int32 length = Math.Min(data.Length - offset, maxChunk);
                Byte[] chunk = new Byte[length];
                Array.Copy(data, offset, chunk, 0, length);
                result.AddRange(this.rsa.Encrypt(chunk, false));
                offset += maxChunk;
            }

            return result.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Byte[] DecryptBytes(Byte[] data, String encryptedKey = null, Int32 length = 0)
        {
            if (!String.IsNullOrEmpty(encryptedKey))
            {
                this.rsa.FromXmlString(this.keyCipher.DecryptText(encryptedKey));
            }

            Int32 blockSize = this.rsa.KeySize / 8;

            // An explicit length that is not a whole number of blocks returns null. The default 0
            // passes this test and then becomes data.Length below.
            if (length % blockSize != 0)
            {
                return null;
            }

            if (length <= 0 || length > data.Length)
            {
                length = data.Length;
            }

            // Input of at most one block is decrypted in a single call.
            if (length <= blockSize)
            {
                Int32 count = Math.Min(length, blockSize);
                Byte[] block = new Byte[count];
                Array.Copy(data, 0, block, 0, count);
                return this.rsa.Decrypt(block, false);
            }

            List<Byte> result = new List<Byte>(blockSize * (length + 1));

            // Each blockSize slice decrypts back to its own chunk, so the 384 bytes from the
            // example above return the three pieces in order.
            for (Int32 offset = 0; offset < length;)
            {
                Int32 chunkLength = Math.Min(length - offset, blockSize);
                Byte[] chunk = new Byte[chunkLength];
                Array.Copy(data, offset, chunk, 0, chunkLength);
                result.AddRange(this.rsa.Decrypt(chunk, false));
                offset += blockSize;
            }

            return result.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal String EncryptText(String text, String encryptedKey = null)
        {
            if (!String.IsNullOrEmpty(encryptedKey))
            {
                this.rsa.FromXmlString(this.keyCipher.DecryptText(encryptedKey));
            }

            // Text is encrypted in one call with no chunking, so its UTF-8 form must fit into one
            // block, for example 117 bytes with a 1024-bit key.
            Byte[] encrypted = this.rsa.Encrypt(Encoding.UTF8.GetBytes(text), false);
            StringBuilder builder = new StringBuilder();

            // Each byte is written in decimal, followed by ')' after an even position and '('
            // after an odd one. Bytes 12, 200, 7 become "12)200(7" once the trailing separator is
            // removed.
            for (Int32 i = 0; i < encrypted.Length; i++)
            {
                builder.Append(encrypted[i]);
                builder.Append(i % 2 != 0 ? '(' : ')');
            }

            return builder.Remove(builder.Length - 1, 1).ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal String DecryptText(String text, String encryptedKey = null)
        {
            if (!String.IsNullOrEmpty(encryptedKey))
            {
                this.rsa.FromXmlString(this.keyCipher.DecryptText(encryptedKey));
            }

            // The buffer is one block long, the same length as the ciphertext EncryptText
            // produces, so the text may hold at most that many numbers.
            Byte[] encrypted = new Byte[this.rsa.KeySize / 8];
            // Both separators become commas, so "12)200(7" splits into 12, 200 and 7.
            // Convert.ToByte throws on parts that are not numbers or are above 255.
            String[] parts = text.Replace('(', ',').Replace(')', ',').Split(',');

            for (Int32 i = 0; i < parts.Length; i++)
            {
                encrypted[i] = Convert.ToByte(parts[i]);
            }

            return Encoding.UTF8.GetString(this.rsa.Decrypt(encrypted, false));
        }
    }
}
