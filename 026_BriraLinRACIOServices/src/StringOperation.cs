using System.Text;

namespace BriraLin.RAC.IOServices
{
    /// <summary>
    /// Text between delimiters, as in a quantity name that carries its unit: "墙面积(m²)" has the unit "m²" and the
    /// name "墙面积".
    /// </summary>
    internal static class StringOperation
    {
        /// <summary>
        /// The text between the start and the end delimiter of the last pair (or the first one when lastPair is
        /// false); empty when the text holds no such pair.
        /// </summary>
        public static string GetBetween(string text, char start, char end, bool lastPair)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            int open = lastPair ? text.LastIndexOf(start) : text.IndexOf(start);
            int close = open < 0 ? -1 : text.IndexOf(end, open + 1);
            return close < 0 ? string.Empty : text.Substring(open + 1, close - open - 1);
        }

        /// <summary>
        /// The text without what stands between each start and end delimiter; the delimiters go too when
        /// withDelimiters is true, otherwise they stay (empty) in place.
        /// </summary>
        public static string RemoveBetween(string text, char start, char end, bool withDelimiters)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            var result = new StringBuilder(text.Length);
            int i = 0;
            while (i < text.Length)
            {
                int open = text.IndexOf(start, i);
                int close = open < 0 ? -1 : text.IndexOf(end, open + 1);
                if (close < 0)
                {
                    result.Append(text, i, text.Length - i);
                    break;
                }
                result.Append(text, i, open - i);
                if (!withDelimiters)
                {
                    result.Append(start).Append(end);
                }
                i = close + 1;
            }
            return result.ToString();
        }
    }
}
