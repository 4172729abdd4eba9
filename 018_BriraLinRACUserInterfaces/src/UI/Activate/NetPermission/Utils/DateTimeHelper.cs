/*
 * Converts between DateTime and a hyphen-separated "year-month-day hour-minute-second" text form.
 */
using System;
using System.Globalization;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Utils
{
    public static class DateTimeHelper
    {
        public static string ToCnString(DateTime d)
        {
            // The date parts are not padded but the time parts are zero-padded to two digits, so
            // 9:05:03 becomes "09-05-03".
            return String.Format("{0}-{1}-{2} {3:d2}-{4:d2}-{5:d2}",
                    d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
        }

        public static DateTime FromCnString(string str)
        {
            // Splitting on '-' and ' ' must give at least six parts, or the indexing below throws
            // IndexOutOfRangeException. Any extra parts are ignored.
            var strs = str.Split(new[] { "-", " " }, StringSplitOptions.None);
            var displayOfString = string.Format("{0}年{1}月{2}日 {3}时{4}分{5}秒", strs[0], strs[1], strs[2], strs[3], strs[4], strs[5]);
            // The pieces are rebuilt in the Chinese long-date pattern and parsed with the zh-CN
            // culture.
            return DateTime.Parse(displayOfString, new CultureInfo("zh-CN", true));
        }
    }
}
