/*
 * Converts DateTime values to and from text using the zh-CN culture formats.
 */
using System;
using System.Globalization;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Utils
{
    public static class DateTimeHelper
    {
        public static string ToCnString(DateTime dateTime)
        {
            var myCIintl = new CultureInfo("zh-CN", true);
            return dateTime.ToString(myCIintl);
        }

        public static DateTime FromCnString(string cnString)
        {
            DateTime myDate = DateTime.MinValue;
            var myCIintl = new CultureInfo("zh-CN", true);
            // Parse failure is silent: TryParse leaves myDate as DateTime.MinValue, which the
            // caller receives instead of an exception.
            DateTime.TryParse(cnString, myCIintl, DateTimeStyles.None, out myDate);
            return myDate;
        }
    }
}
