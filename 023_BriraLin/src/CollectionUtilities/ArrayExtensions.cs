/*
 * Array extension helpers: Fill and FillMatrix assign one value to every element of a one- or
 * two-dimensional array, and Slice copies a range into a new array.
 */
namespace CollectionUtilities
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    [DebuggerStepThrough]
    internal static class ArrayExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Fill<T>(this T[] array, T value = default(T))
        {
            // value defaults to default(T), so Fill() with no argument resets numbers to zero and
            // references to null.
            for (Int32 i = 0; i < array.Length; i++)
            {
                array[i] = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillMatrix<T>(this T[,] matrix, T value = default(T))
        {
            for (Int32 row = 0; row < matrix.GetLength(0); row++)
            {
                for (Int32 column = 0; column < matrix.GetLength(1); column++)
                {
                    matrix[row, column] = value;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static T[] Slice<T>(this T[] array, Int32 offset, Int32 length)
        {
            T[] result = new T[length];
            // Array.Copy throws when offset + length runs past the source, so a slice is never
            // padded.
            Array.Copy(array, offset, result, 0, length);
            return result;
        }
    }
}
