/*
 * Computes a string hash from its characters alone, so equal strings give equal values in every
 * run.
 */
namespace BriraLin.Framework.Functions
{
    /// <summary>
    /// 字符串工具。
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// 字符串的散列值：逐字符乘 131 累加（与运行时无关，同一字符串总得到同一值）。
        /// </summary>
        public static int GetHashCodeByBDF(string text)
        {
            // Unchecked arithmetic lets the multiplication wrap on overflow instead of throwing.
            unchecked
            {
                var hash = 0;
                if (text != null)
                {
                    foreach (var c in text)
                    {
                        // Example: "ab" gives 97, then 97*131+98=12805.
                        hash = hash * 131 + c;
                    }
                }
                // Clearing the sign bit keeps the result non-negative. Null and empty strings give
                // 0.
                return hash & 0x7FFFFFFF;
            }
        }
    }
}
