using System.ComponentModel;

namespace BriraLin.RAC.Common.Extension
{
    /// <summary>
    /// Extensions the rule screens use on enum values and strings.
    /// </summary>
    public static class CommonExtensions
    {
        /// <summary>
        /// The enum value's Description attribute, else its name.
        /// </summary>
        public static string GetDescription<T>(this T value) where T : struct
        {
            var field = typeof(T).GetField(value.ToString());
            var attributes = field == null ? null : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes != null && attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        /// <summary>
        /// True when the string is null or empty.
        /// </summary>
        public static bool IsNullString(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
