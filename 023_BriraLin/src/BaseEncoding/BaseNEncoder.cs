namespace BaseEncoding
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;

    /// <summary>
    /// Класс для перевода чисел в строковое представление и обратно
    /// </summary>
    internal class BaseNEncoder
    {
        /// <summary>
        /// Допустимые для кодирования символы
        /// </summary>
        internal readonly string Alphabet;

        /// <summary>
        /// Основание системы счисления
        /// </summary>
        private readonly uint numberBase;

        /// <summary>
        /// Создание класса для перевода чисел в строковое представление и обратно
        /// </summary>
        /// <param name="radix">Основание системы счисления.</param>
        /// <param name="excludedChars">Символы, исключаемые из алфавита.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal BaseNEncoder(uint radix, string excludedChars = null)
        {
            // Если исключаемые символы не заданы, используем полный алфавит
            if (excludedChars == null)
            {
                Alphabet = StringResources.StringTable.p0Y3m7CUSe(7932);
            }
            else
            {
                StringBuilder builder = new StringBuilder();
                // The loop stops once radix symbols are collected. Each excluded character lets
                // the next unexcluded one take its digit value.
                foreach (char symbol in StringResources.StringTable.p0Y3m7CUSe(7932))
                {
                    if (excludedChars.IndexOf(symbol) < 0)
                    {
                        builder.Append(symbol);
                    }

                    if (builder.Length >= radix)
                    {
                        break;
                    }
                }

                Alphabet = builder.ToString();
            }

            // Определяем реальную длину списка возможных символов: не больше основания алфавита
            numberBase = Math.Min(radix, (uint)Alphabet.Length);

            // Если количество реальных символов превышает основание системы,
            // то уменьшим количество символов в списке
            if (Alphabet.Length > numberBase)
            {
                // numberBase is the smaller of radix and the symbols available: with 20 symbols
                // left after exclusion, radix 32 gives base 20. Only the full-alphabet path can
                // arrive here with extra symbols, because the builder loop already stops at radix.
                Alphabet = Alphabet.Substring(0, (int)numberBase);
            }
        }

        /// <summary>
        /// Представление массива байтов в виде строки в определённой системе исчисления
        /// </summary>
        /// <param name="data">Массив байтов для перевода в строку.</param>
        /// <param name="blockSize">Длина отрезка (не более 8 байт) для представления в виде строки.</param>
        /// <param name="minLength">Минимальная длина строки для каждого отрезка.</param>
        /// <returns>Строка в определённой системе счисления.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string EncodeBytes(byte[] data, int blockSize, int minLength)
        {
            // A block is read into one ulong, so it cannot hold more than 8 bytes. Each block is
            // encoded on its own, and DecodeText splits by a fixed chunkLength, so the result only
            // decodes back when every block encodes to exactly that length.
            if (blockSize > 8)
            {
                throw new ArgumentOutOfRangeException(StringResources.StringTable.p0Y3m7CUSe(8060), StringResources.StringTable.p0Y3m7CUSe(8088));
            }

            StringBuilder builder = new StringBuilder();

            // Для каждого отрезка байт
            for (int offset = 0; offset < data.Length; offset += blockSize)
            {
                // Конвертируем в число
                ulong value = ReadBlock(data, blockSize, offset);

                // И кодируем в строку
                builder.Append(EncodeNumber(value, minLength));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Представление массива байтов в виде строки в определённой системе исчисления
        /// с использованием разделительных символов
        /// </summary>
        /// <param name="data">Массив байтов для перевода в строку.</param>
        /// <param name="blockSize">Длина отрезка (не более 8 байт) для представления в виде строки.</param>
        /// <param name="minLength">Минимальная длина строки для каждого отрезка.</param>
        /// <param name="separator">Символ-разделитель групп байт.</param>
        /// <returns>Строка в определённой системе счисления с разделителями групп байт.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string EncodeBytesSeparated(byte[] data, int blockSize, int minLength, char separator = '-')
        {
            if (blockSize > 8)
            {
                throw new ArgumentOutOfRangeException(StringResources.StringTable.p0Y3m7CUSe(8060), StringResources.StringTable.p0Y3m7CUSe(8088));
            }

            StringBuilder builder = new StringBuilder();
            for (int offset = 0; offset < data.Length; offset += blockSize)
            {
                ulong value = ReadBlock(data, blockSize, offset);
                builder.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(1824), EncodeNumber(value, minLength), separator);
            }

            return builder.ToString().TrimEnd(separator);
        }

        /// <summary>
        /// Конвертация отрезка массива байт в ulong
        /// </summary>
        /// <param name="data">Массив байтов.</param>
        /// <param name="blockSize">Число байтов для кодирования.</param>
        /// <param name="offset">Смещение в массиве байт.</param>
        /// <returns>64-битное целочисленное значение.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ulong ReadBlock(byte[] data, int blockSize, int offset)
        {
            // Добиваем все числа байтами NUL до 8, чтобы соответствовать 64-битному значению
            byte[] buffer = new byte[8];
            for (int index = 0; index < buffer.Length; index++)
            {
                if (index < blockSize && (index + offset) < data.Length)
                {
                    buffer[index] = data[offset + index];
                }
            }

            // BitConverter reads the eight bytes in machine byte order. Bytes past blockSize or
            // past the end of data stay zero, so with blockSize 3 and 5 data bytes the second
            // block holds two data bytes and six zeros.
            return BitConverter.ToUInt64(buffer, 0);
        }

        /// <summary>
        /// Представление строки в определённой системе исчисления в виде массива байтов
        /// </summary>
        /// <param name="text">Строка, закодированная с помощью заданной системы исчисления.</param>
        /// <param name="chunkLength">Длина отрезка строки для конвертации.</param>
        /// <param name="byteCount">Число байтов для представления числа.</param>
        /// <returns>Массив байтов, содержащий представление заданной строки.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] DecodeText(string text, int chunkLength, int byteCount)
        {
            // This is the same 8-byte limit as in encoding, because each chunk decodes to one
            // ulong. The last chunk may be shorter than chunkLength and is decoded as it is.
            if (byteCount > 8)
            {
                throw new ArgumentOutOfRangeException(StringResources.StringTable.p0Y3m7CUSe(8112), StringResources.StringTable.p0Y3m7CUSe(8146));
            }

            List<byte> result = new List<byte>();

            // Для каждого отрезка строки
            for (int offset = 0; offset < text.Length; offset += chunkLength)
            {
                // Выбираем размер отрезка
                int length = Math.Min(chunkLength, text.Length - offset);

                // Конвертируем в набор байтов
                AppendDecoded(text.Substring(offset, length), result, byteCount);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Представление строки в определённой системе исчисления с использованием разделительных символов
        /// в виде массива байтов
        /// </summary>
        /// <param name="text">Строка, закодированная с помощью заданной системы исчисления.</param>
        /// <param name="byteCount">Число байтов для представления числа.</param>
        /// <param name="separator">
        /// Символ-разделитель групп байтов,
        /// использованный при конвертации массива байтов в строку.
        /// </param>
        /// <returns>Массив байтов, содержащий представление заданной строки.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] DecodeSeparated(string text, int byteCount, char separator = '-')
        {
            if (byteCount > 8)
            {
                throw new ArgumentOutOfRangeException(StringResources.StringTable.p0Y3m7CUSe(8112), StringResources.StringTable.p0Y3m7CUSe(8146));
            }

            // Split keeps empty entries, so doubled, leading or trailing separators produce empty
            // parts that still go through AppendDecoded.
            string[] parts = text.Split(separator);
            List<byte> result = new List<byte>();
            foreach (string part in parts)
            {
                AppendDecoded(part, result, byteCount);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Конвертация закодированного отрезка строки в байты.
        /// </summary>
        /// <param name="chunk">Строка, в которой символы закодированы в соотвествии с заданным алфавитом.</param>
        /// <param name="output">Список байт, в который добавляется значение.</param>
        /// <param name="byteCount">Число байт для кодирования.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendDecoded(string chunk, List<byte> output, int byteCount)
        {
            // An empty chunk is rejected only when byteCount does not fix the length. With a
            // positive byteCount it decodes to 0 and emits byteCount zero bytes.
            if (string.IsNullOrWhiteSpace(chunk) && byteCount <= 0)
            {
                throw new ArgumentOutOfRangeException(StringResources.StringTable.p0Y3m7CUSe(8112), StringResources.StringTable.p0Y3m7CUSe(8160));
            }

            // GetBytes always returns 8 bytes in machine byte order. With byteCount from 1 to 8
            // only the first byteCount bytes are kept and the rest are dropped.
            ulong value = DecodeNumber(chunk);
            byte[] bytes = BitConverter.GetBytes(value);

            // Дополним нулями до длины byteCount
            for (int index = 0; index < byteCount - bytes.Length; index++)
            {
                output.Add(0);
            }

            // A byteCount of zero or less means as many bytes as the value needs. On a
            // little-endian machine 0x0102 gives bytes 02 01 and six zeros, so two bytes are
            // emitted, and a value of 0 emits none.
            if (byteCount <= 0)
            {
                int zeroCount = 0;
                for (int index = bytes.Length - 1; index >= 0; index--)
                {
                    if (bytes[index] != 0)
                    {
                        break;
                    }

                    zeroCount++;
                }

                byteCount = bytes.Length - zeroCount;
            }

            // Добавим байты числа
            for (int index = 0; index < byteCount; index++)
            {
                output.Add(bytes[index]);
            }
        }

        /// <summary>
        /// Представление числа, представленного как 64-битное целочисленное, в виде строки в соответствии с алфавитом.
        /// </summary>
        /// <param name="value">64-битное целочисленное значение, которое требуется закодировать.</param>
        /// <param name="minLength">Минимальная длина результирующей строки.</param>
        /// <returns>Строка, содержащая представление значения в выбранном алфавите.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string EncodeNumber(ulong value, int minLength = 0)
        {
            // A value of 0 produces no digits, so it encodes to an empty string unless minLength
            // pads it.
            StringBuilder builder = new StringBuilder();

            // Пересчитаем число в строку на основании алфавита
            while (value > 0)
            {
                ulong digit = value % numberBase;
                builder.Append(Alphabet[(int)digit]);
                value /= numberBase;
            }

            // Digits come out least significant first, hence the reversal. In base 16, 256 gives
            // digits 0, 0, 1, which reverse to Alphabet[1], Alphabet[0], Alphabet[0].
            string result = Text.StringReversal.Reverse(builder.ToString());

            // Выровняем размер получаемой строки в нулевых символах
            if (result.Length < minLength)
            {
                result = result.PadLeft(minLength, '0');
            }

            return result;
        }

        /// <summary>
        /// Пересчитывание числа, закодированного при помощи заданного алфавита, в 64-битное целочисленное.
        /// </summary>
        /// <param name="text">Строковое значение.</param>
        /// <returns>Соответствующее значение в 64-битном виде.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ulong DecodeNumber(string text)
        {
            ulong result = 0;
            for (int index = 0; index < text.Length; index++)
            {
                // Symbols are read most significant first: in base 10, "123" is 1*100 + 2*10 + 3,
                // and an empty string decodes to 0. Digit values are positions in Alphabet, so an
                // encoder built with different excluded characters reads the same text
                // differently.
                int digit = Alphabet.IndexOf(text[index]);

                // Если данный символ не входит в алфавит
                if (digit < 0)
                {
                    throw new ArgumentOutOfRangeException(StringResources.StringTable.p0Y3m7CUSe(8170), string.Format(StringResources.StringTable.p0Y3m7CUSe(8184), text[index], text));
                }

                // Конвертируем число
                result += (ulong)digit * (ulong)Math.Pow(numberBase, text.Length - index - 1);
            }

            return result;
        }
    }
}
