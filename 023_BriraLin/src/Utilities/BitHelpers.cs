namespace Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using BaseEncoding;
    using Cryptography;

    /// <summary>
    /// Статические вспомогательные функции для работы с байтовыми массивами
    /// </summary>
    internal class BitHelpers
    {
        /// <summary>
        /// Маска из четырёх байт со всеми установленными битами
        /// </summary>
        internal static readonly byte[] AllOnesMask = new byte[] { 255, 255, 255, 255 };

        internal static readonly int[] SeedPositionsA = new int[] { 49, 60, 45, 17, 61, 18 };

        internal static readonly int[] SeedPositionsB = new int[] { 41, 35, 40, 46, 60, 15 };

        internal static readonly int[] SeedPositionsC = new int[] { 33, 55, 33, 63, 36, 8, 47 };

        internal static readonly int[] SeedPositionsD = new int[] { 54, 9, 14, 13, 18, 16 };

        internal static readonly int[] SeedPositionsE = new int[] { 60, 10, 35, 27, 42, 13, 58 };

        /// <summary>
        /// Удаление незначащих нулевых байт из числа в формате little-endian
        /// </summary>
        /// <param name="data">Массив со значением числа</param>
        /// <param name="minLength">Минимальный размер результирующего массива</param>
        /// <returns>
        /// Массив, в котором удалён конечный отрезок нулевых байт.
        /// Если исходный массив не содержит конечных нулевых байт, то возвращается сам исходный массив.
        /// Если массив содержит только нулевые байты, то возвращается массив размером minLength из нулевых байт.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] TrimTrailingZeros(byte[] data, int minLength = 0)
        {
            // Подсчитаем количество конечных нулевых байт
            int zeroCount = 0;
            for (int index = data.Length - 1; index >= 0; index--)
            {
                if (data[index] != 0)
                {
                    break;
                }
                zeroCount++;
            }

            // Если конечных нулевых байтов нет, то возвращаем исходный массив
            if (zeroCount == 0)
            {
                // This returns the caller's own array, not a copy, and ignores minLength: {1, 2}
                // with minLength 4 stays {1, 2}.
                return data;
            }

            // Обрезаем нулевые байты
            int length = data.Length - zeroCount;
            // minLength only pads a trimmed result: {5, 0, 0} with minLength 4 gives {5, 0, 0, 0}.
            // An all-zero input gives minLength zeros, which is empty when minLength is 0.
            byte[] result = new byte[Math.Max(length, minLength)];
            Array.Copy(data, result, length);
            return result;
        }

        /// <summary>
        /// Сравнение двух массивов байт
        /// </summary>
        /// <param name="first">Первый массив</param>
        /// <param name="second">Второй массив</param>
        /// <returns>Целочисленное значение, больше нуля если первый массив больше, меньше нуля, если первый массив меньше и ноль если они равны.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareBytes(byte[] first, byte[] second)
        {
            // Arrays are ordered by length first and only then byte by byte, so {9} is less than
            // {1, 0}. The results are raw differences, not just -1, 0 or 1.
            if (first == second)
            {
                return 0;
            }

            // Null sorts before any array; the reference check above already made two nulls equal.
            if (first == null)
            {
                return -1;
            }

            if (second == null)
            {
                return 1;
            }

            // Если длины массивов не равны
            if (first.Length != second.Length)
            {
                // То более длинный массив считается большим.
                return first.Length - second.Length;
            }

            // Длины массивов равны, побайтово сравниваем их значения
            for (int index = 0; index < first.Length; index++)
            {
                if (first[index] != second[index])
                {
                    return first[index] - second[index];
                }
            }

            return 0;
        }

        /// <summary>
        /// Частичное сравнение двух массивов байтов.
        /// </summary>
        /// <param name="first">Первый массив байт.</param>
        /// <param name="firstOffset">Расположение отрезка для сравнения в первом массиве байт.</param>
        /// <param name="second">Второй массив байт.</param>
        /// <param name="secondOffset">Расположение отрезка для сравнения во втором массиве байт.</param>
        /// <param name="count">Длина отрезков массивов для сравнения.</param>
        /// <returns>
        /// Целочисленное значение,
        /// меньше нуля если байт в первом массиве меньше соотвествующего в втором массиве,
        /// больше нуля если наоборот,<br />
        /// и ноль если массивы полностью равны или отрезки массивов равны.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareBytesRange(byte[] first, int firstOffset, byte[] second, int secondOffset, int count)
        {
            // A zero count means equal before any null check, so even null and non-null compare as
            // 0.
            if (count == 0)
            {
                return 0;
            }

            if (first == null)
            {
                if (second == null)
                {
                    return 0;
                }

                return -1;
            }

            if (second == null)
            {
                return 1;
            }

            // An offset outside the array is clamped to its end, which leaves nothing to compare
            // on that side.
            if (firstOffset < 0 || firstOffset > first.Length)
            {
                firstOffset = first.Length;
            }

            if (secondOffset < 0 || secondOffset > second.Length)
            {
                secondOffset = second.Length;
            }

            int firstRemaining = first.Length - firstOffset;
            int secondRemaining = second.Length - secondOffset;
            int maxRemaining = Math.Max(firstRemaining, secondRemaining);

            // A negative or oversized count becomes the larger remaining length. If that exceeds
            // the shorter side, the shorter side sorts first without any bytes compared. With 3
            // and 5 bytes remaining and count 10, count becomes 5 and the result is -1.
            if (count < 0 || count > maxRemaining)
            {
                count = maxRemaining;
            }

            if (count > Math.Min(firstRemaining, secondRemaining))
            {
                if (count > firstRemaining)
                {
                    return -1;
                }

                if (count > secondRemaining)
                {
                    return 1;
                }
            }

            for (int index = 0; index < count; index++)
            {
                if (first[index + firstOffset] != second[index + secondOffset])
                {
                    return first[index + firstOffset] - second[index + secondOffset];
                }
            }

            return 0;
        }

        /// <summary>
        /// Создание битовой маски, в которой установленные биты отмечают заданные позиции
        /// </summary>
        /// <param name="positions">Список номеров позиций (начиная с 1)</param>
        /// <returns>Массив байт, в котором старший бит первого байта соответствует позиции 1</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] ToBitMask(IList<int> positions)
        {
            // Получим требуемый размер маски.
            int maxPosition = positions.Max();
            // Size comes from the largest position before any position is checked. For {1, 10} it
            // is 2 bytes, giving {0x80, 0x40}: position 10 is bit index 9, which is byte 1, bit 6.
            // An empty list makes Max throw InvalidOperationException.
            int size = (maxPosition + 7) / 8;
            byte[] mask = new byte[size];
            foreach (int position in positions)
            {
                // Каждый байт должен быть представим в битовой коллекции
                if (position <= 0)
                {
                    throw new ArgumentException(StringResources.StringTable.p0Y3m7CUSe(7874) + position, StringResources.StringTable.p0Y3m7CUSe(7894));
                }

                // Так как номера позиций начинаются с 1, то при переводе в битовую маску начала с 0 отнимем 1
                int bitIndex = position - 1;

                // Получим номер байта в массиве
                int byteIndex = bitIndex / 8;

                // Получим номер бита, отвечающий за эту позицию
                int bitNumber = 7 - (bitIndex % 8);

                // Получим маску для этого бита
                byte bit = (byte)(1 << bitNumber);

                // Если эта позиция уже занята
                if ((mask[byteIndex] & bit) == bit)
                {
                    // The bit is tested before it is set, so a repeated position is reported
                    // instead of being merged silently.
                    throw new ArgumentException(StringResources.StringTable.p0Y3m7CUSe(7912) + position, StringResources.StringTable.p0Y3m7CUSe(7894));
                }

                // Установим бит в нужной позиции
                mask[byteIndex] |= bit;
            }

            return mask;
        }

        /// <summary>
        /// Создание коллекции позиций, для которых установлен бит в массиве байтов-маске.
        /// </summary>
        /// <param name="mask">Массив байтов-маска.</param>
        /// <param name="offset">Расположение отрезка в массиве байт с маской.</param>
        /// <param name="count">Длина отрезка в массиве байт с маской.</param>
        /// <returns>
        /// Коллекция номеров позиций (начиная с 1), для которых установлен бит.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IList<int> ToBitPositions(byte[] mask, int offset, int count)
        {
            List<int> positions = new List<int>();
            // An offset outside the mask is clamped to its end, which gives an empty list. A
            // negative or oversized count is cut to the bytes remaining.
            if (offset < 0 || offset > mask.Length)
            {
                offset = mask.Length;
            }

            int remaining = mask.Length - offset;
            if (count < 0 || count > remaining)
            {
                count = remaining;
            }

            // Проходим по каждому байту и проверяем его значение
            for (int byteIndex = 0; byteIndex < count; byteIndex++)
            {
                // Начинаем перебирать маску с левого бита (128)
                byte bit = 0x80;

                // Цикл перебирает биты слева направо
                // Для вычисления используем номер бита + номер байта * 8, так как в каждом байте 8 бит
                for (int bitNumber = 1; bitNumber <= 8; bitNumber++)
                {
                    if ((mask[byteIndex + offset] & bit) == bit)
                    {
                        // Positions are relative to offset, so bit 0x80 of the byte at offset is
                        // position 1. {0x80, 0x40} yields {1, 10}, which reverses ToBitMask.
                        positions.Add((byteIndex * 8) + bitNumber);
                    }

                    // Сдвинем бит вправо для проверки следующего бита в этом байте
                    bit >>= 1;
                }
            }

            return positions;
        }
    }
}
