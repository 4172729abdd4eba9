using System;

namespace BriraLin.RAC.Core.Framework.Utils
{
    /// <summary>
    /// Argument checks for entity fields.
    /// </summary>
    public static class Guard
    {
        /// <summary>
        /// Returns the value when it is null or at most maxLength characters long; otherwise
        /// throws an ArgumentException naming the field.
        /// </summary>
        public static string CheckMaxLength(string value, int maxLength, string name)
        {
            if (value != null && value.Length > maxLength)
            {
                throw new ArgumentException(string.Format("{0}的长度不能超过{1}个字符", name, maxLength), name);
            }
            return value;
        }
    }
}
