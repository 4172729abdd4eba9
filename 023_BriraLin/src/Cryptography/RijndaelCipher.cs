namespace Cryptography
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Wraps RijndaelManaged with a 32-byte key and a 16-byte IV. These come from the decrypted key
    /// table, from caller bytes, or from the bootstrap material. RijndaelManaged defaults to CBC
    /// mode, PKCS7 padding and a 128-bit block, and the class leaves these unchanged.
    /// </summary>
    internal class RijndaelCipher : IDisposable
    {
        /// <summary>
        /// Исходные данные ключа для расшифровки таблицы ключей
        /// </summary>
        private static byte[] bootstrapKeyMaterial;

        /// <summary>
        /// Ключи для шифрования
        /// </summary>
        private static byte[] keyTable;

        /// <summary>
        /// Алгоритм симметричного шифрования RIJNDAEL с ключом 256b
        /// </summary>
        private readonly RijndaelManaged rijndael;

        /// <summary>
        /// Ключ шифрования - 256 bit
        /// </summary>
        private byte[] key;

        /// <summary>
        /// Вектор инициализации - 128 bit
        /// </summary>
        private byte[] iv;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        private static byte[] BootstrapKeyMaterial()
        {
            // The decoded material must hold at least 48 bytes: the first 32 form the bootstrap
            // key and the next 16 the bootstrap IV. The cached array is shared, so GetBootstrapKey
            // and GetBootstrapIv copy out of it.
            return bootstrapKeyMaterial ?? (bootstrapKeyMaterial = Convert.FromBase64String(StringResources.StringTable.p0Y3m7CUSe(8220)));
        }

        /// <summary>
        /// Таблица ключей для шифрования.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static byte[] KeyTable()
        {
            // Ленивая инициализация.
            return keyTable ?? (keyTable = LoadKeyTable());
        }

        /// <summary>
        /// The table is decrypted with the bootstrap key and IV, and trailing zero bytes are
        /// trimmed. Constructors address it in 8-byte blocks, so any remainder under 8 bytes is
        /// never used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] LoadKeyTable()
        {
            // Зашифрованная таблица ключей.
            byte[] encrypted = Convert.FromBase64String(StringResources.StringTable.p0Y3m7CUSe(8352));

            // Методика расшифровки данных. Получение ключа.
            byte[] bootstrapKey = GetBootstrapKey(); // Фрагмент ключа.
            byte[] bootstrapIv = GetBootstrapIv(); // Инициализационный вектор фрагмента ключа.

            // Расшифровывание ключа.
            byte[] decrypted = DecryptWithTransform(encrypted, new RijndaelManaged().CreateDecryptor(bootstrapKey, bootstrapIv), true);

            return decrypted;
        }

        /// <summary>
        /// См. <see cref="IDisposable.Dispose"/>.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Only the RijndaelManaged instance is released. The key table and the bootstrap
            // material are static and stay cached.
            rijndael.Dispose();
        }

        /// <summary>
        /// Инициализация.
        /// </summary>
        /// <param name="keyBlock1">Смещение ключа для 1-го блока.</param>
        /// <param name="keyBlock2">Смещение ключа для 2-го блока.</param>
        /// <param name="keyBlock3">Смещение ключа для 3-го блока.</param>
        /// <param name="keyBlock4">Смещение ключа для 4-го блока.</param>
        /// <param name="ivBlock1">Смещение ключа для 1-го отрезка вектора инициализации.</param>
        /// <param name="ivBlock2">Смещение ключа для 2-го отрезка вектора инициализации.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RijndaelCipher(int keyBlock1, int keyBlock2, int keyBlock3, int keyBlock4, int ivBlock1, int ivBlock2)
        {
            // Алгоритм шифрования.
            rijndael = new RijndaelManaged();

            // Число 8-байтных блоков в таблице ключей.
            int blockCount = KeyTable().Length / 8;

            // Negative indices are rejected before the modulo below, because % keeps the sign and
            // would give a negative source offset. Any non-negative index wraps into the table:
            // with 40 blocks, 45 selects block 5 at byte offset 40.
            if (keyBlock1 < 0 || keyBlock2 < 0 || keyBlock3 < 0 || keyBlock4 < 0)
            {
                throw new ArgumentOutOfRangeException(StringResources.StringTable.p0Y3m7CUSe(9596), StringResources.StringTable.p0Y3m7CUSe(9614));
            }

            if (ivBlock1 < 0 || ivBlock2 < 0)
            {
                throw new ArgumentOutOfRangeException(StringResources.StringTable.p0Y3m7CUSe(9638), StringResources.StringTable.p0Y3m7CUSe(9654));
            }

            // Создаём ключ - 256 bit и вектор инициализации - 128 bit.
            key = new byte[32];
            iv = new byte[16];

            // Заполнение ключа шифрования.
            Array.Copy(KeyTable(), keyBlock1 % blockCount * 8, key, 0, 8);
            Array.Copy(KeyTable(), keyBlock2 % blockCount * 8, key, 8, 8);
            Array.Copy(KeyTable(), keyBlock3 % blockCount * 8, key, 16, 8);
            Array.Copy(KeyTable(), keyBlock4 % blockCount * 8, key, 24, 8);

            // Заполнение инициализационного вектора.
            Array.Copy(KeyTable(), ivBlock1 % blockCount * 8, iv, 0, 8);
            Array.Copy(KeyTable(), ivBlock2 % blockCount * 8, iv, 8, 8);
        }

        /// <summary>
        /// Инициализация.
        /// </summary>
        /// <param name="keyOffset">Смещение ключа шифрования в таблице ключей.</param>
        /// <param name="ivOffset">Смещение вектора инициализации в таблице ключей.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RijndaelCipher(int keyOffset, int ivOffset)
        {
            // Алгоритм шифрования.
            rijndael = new RijndaelManaged();

            // Offsets count 8-byte blocks. The key spans four consecutive blocks from keyOffset
            // and the IV spans two from ivOffset, so each offset must leave room for them inside
            // the table.
            if (keyOffset < 0 || keyOffset >= (KeyTable().Length / 8) - 4)
            {
                throw new ArgumentOutOfRangeException(StringResources.StringTable.p0Y3m7CUSe(9676), StringResources.StringTable.p0Y3m7CUSe(9692));
            }

            if (ivOffset < 0 || ivOffset >= (KeyTable().Length / 8) - 2)
            {
                throw new ArgumentOutOfRangeException(StringResources.StringTable.p0Y3m7CUSe(9756), StringResources.StringTable.p0Y3m7CUSe(9770));
            }

            // Создаём ключ - 256 bit и вектор инициализации - 128 bit.
            key = new byte[32];
            iv = new byte[16];

            // Заполнение ключа шифрования.
            Array.Copy(KeyTable(), keyOffset * 8, key, 0, 32);

            // Заполнение инициализационного вектора.
            Array.Copy(KeyTable(), ivOffset * 8, iv, 0, 16);
        }

        /// <summary>
        /// Инициализация.
        /// </summary>
        /// <param name="keyBytes">Ключ шифрования.</param>
        /// <param name="ivBytes">Вектор инициализации.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RijndaelCipher(byte[] keyBytes, byte[] ivBytes)
        {
            // Алгоритм шифрования.
            rijndael = new RijndaelManaged();

            // Заполнение ключа шифрования.
            if (keyBytes != null)
            {
                // Only the first 32 key bytes and 16 IV bytes are used, so longer arrays are
                // truncated. A null argument leaves the field null, and EnsureKeyAndIv later fills
                // it from the bootstrap material.
                if (keyBytes.Length < 32)
                {
                    throw new ArgumentOutOfRangeException(StringResources.StringTable.p0Y3m7CUSe(9832), StringResources.StringTable.p0Y3m7CUSe(9842));
                }

                key = new byte[32];
                Array.Copy(keyBytes, key, key.Length);
            }

            // Заполнение инициализационного вектора.
            if (ivBytes != null)
            {
                if (ivBytes.Length < 16)
                {
                    throw new ArgumentOutOfRangeException(StringResources.StringTable.p0Y3m7CUSe(9870), StringResources.StringTable.p0Y3m7CUSe(9878));
                }

                iv = new byte[16];
                Array.Copy(ivBytes, iv, iv.Length);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] GetBootstrapKey()
        {
            byte[] result = new byte[32];
            Array.Copy(BootstrapKeyMaterial(), result, 32);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] GetBootstrapIv()
        {
            byte[] result = new byte[16];
            Array.Copy(BootstrapKeyMaterial(), 32, result, 0, 16);
            return result;
        }

        /// <summary>
        /// Обеспечение наличия ключа шифрования и вектора инициализации.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureKeyAndIv()
        {
            // Only the missing part is filled, so a caller-supplied key can end up paired with the
            // bootstrap IV, and the other way round.
            if (key == null)
            {
                key = GetBootstrapKey();
            }

            if (iv == null)
            {
                iv = GetBootstrapIv();
            }
        }

        /// <summary>
        /// Шифрование.
        /// </summary>
        /// <param name="data">Данные, которые необходимо зашифровать.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] Encrypt(byte[] data)
        {
            if (key == null || iv == null)
            {
                EnsureKeyAndIv();
            }

            return EncryptWithTransform(data, rijndael.CreateEncryptor(key, iv));
        }

        /// <summary>
        /// Расшифровка.
        /// </summary>
        /// <param name="data">Данные, которые необходимо расшифровать.</param>
        /// <param name="trimZeros">Режим: true - возможно отрезание нулей с конца, false - без отрезания нулей</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] Decrypt(byte[] data, bool trimZeros = true)
        {
            if (key == null || iv == null)
            {
                EnsureKeyAndIv();
            }

            return DecryptWithTransform(data, rijndael.CreateDecryptor(key, iv), trimZeros);
        }

        /// <summary>
        /// Шифрование.
        /// </summary>
        /// <param name="text">Данные для зашифровывания.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string EncryptText(string text)
        {
            if (key == null || iv == null)
            {
                EnsureKeyAndIv();
            }

            // Text is encoded as UTF-8 and the ciphertext is returned as Base64; DecryptText
            // undoes both steps.
            byte[] encrypted = EncryptWithTransform(Encoding.UTF8.GetBytes(text), rijndael.CreateEncryptor(key, iv));
            return Convert.ToBase64String(encrypted);
        }

        /// <summary>
        /// Расшифровка.
        /// </summary>
        /// <param name="text">Данные для расшифровывания.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string DecryptText(string text)
        {
            if (key == null || iv == null)
            {
                EnsureKeyAndIv();
            }

            // With trimming off, the decoded string has a U+0000 character for each zero byte left
            // in the buffer's tail.
            byte[] decrypted = DecryptWithTransform(Convert.FromBase64String(text), rijndael.CreateDecryptor(key, iv), false);
            return Encoding.UTF8.GetString(decrypted).Replace(StringResources.StringTable.p0Y3m7CUSe(9906), string.Empty);
        }

        /// <summary>
        /// Шифровка данных.
        /// </summary>
        /// <param name="data">Данные, которые необходимо зашифровать.</param>
        /// <param name="transform">Трансформационная функция.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] EncryptWithTransform(byte[] data, ICryptoTransform transform)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(output, transform, CryptoStreamMode.Write))
                {
                    // Шифрование данных.
                    cryptoStream.Write(data, 0, data.Length);
                    // FlushFinalBlock writes the last padded block to output; calling ToArray
                    // before it would miss that block.
                    cryptoStream.FlushFinalBlock();
                    return output.ToArray();
                }
            }
        }

        /// <summary>
        /// Расшифровывание данных.
        /// </summary>
        /// <param name="data">Данные, которые необходимо расшифровать.</param>
        /// <param name="transform">Трансформационная функция.</param>
        /// <param name="trimZeros">Режим: true - возможно отрезание нулей с конца, false - без отрезания нулей.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] DecryptWithTransform(byte[] data, ICryptoTransform transform, bool trimZeros = true)
        {
            // Plaintext is never longer than its ciphertext, so a buffer of data.Length bytes
            // holds it, and positions after the decrypted bytes stay zero.
            using (MemoryStream input = new MemoryStream(data))
            {
                using (CryptoStream cryptoStream = new CryptoStream(input, transform, CryptoStreamMode.Read))
                {
                    // Расшифровывание данных.
                    byte[] buffer = new byte[data.Length];
                    cryptoStream.Read(buffer, 0, buffer.Length);
                    // Trimming drops that zero tail, but also any zero bytes that really end the
                    // plaintext. Callers that need the exact bytes pass false.
                    return trimZeros ? Utilities.BitHelpers.TrimTrailingZeros(buffer, 0) : buffer;
                }
            }
        }
    }
}
