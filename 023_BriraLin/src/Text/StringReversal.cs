namespace Text
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;

    internal static class StringReversal
    {
        /// <summary>
        /// Обратный порядок строки
        /// </summary>
        /// <param name="text">Обрабатываемая строка.</param>
        /// <returns>Строка, в обратном порядке символов.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Reverse(string text)
        {
            // Reverses UTF-16 code units, so a surrogate pair would come out with its halves
            // swapped.
            char[] chars = text.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }
    }
}
