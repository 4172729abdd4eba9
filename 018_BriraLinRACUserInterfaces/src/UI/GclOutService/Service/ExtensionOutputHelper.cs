/*
 * Turns a model instance's time range into display text, using the first time filter option held
 * by the imported model manager. GetTimeConversion parses the start and end strings into dates
 * with GetTime. GetTimeValue maps each date to one integer, with GetWeekNumber and CallCount
 * handling weeks near a year end. GetTimeString formats the result. The output is one number when
 * both ends match, "-" when any input is missing, and otherwise "a - b".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;

using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Filter.Option;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Category;
using BriraLin.RAC.Core.DB.Component.Document;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.UI;
using BriraLin.RAC.Core.Core.UI.Event;
using BriraLin.RAC.Core.Core.Plugin.Attribute;
using BriraLin.RAC.Core.Core.Plugin.IPlugin;
using BriraLin.RAC.Core.Core.UI.ViewModel;
using BriraLin.RAC.Core.Core.Exception;
using BriraLin.RAC.Core.Core.Debug;

using BriraLin.RAC.ExtensionService.Core;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.Service
{
    /// <summary>
    /// 扩展的辅助类，主要提供扩展中所需的一些信息
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ExtensionOutputHelper
    {
        /// <summary>
        /// 模型管理
        /// </summary>
        [Import]
        public IRevitModelManager RevitModelManager { get; private set; }

        /// <summary>
        /// 获取模型的时间换算
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        public string GetTimeConversion(ModelInstance modelInstance)
        {
            TimeFilterOption modelTimeOption = GetModelTimeOption();
            ModelInstanceTimeOption modelInstanceTimeOption = null;

            if (modelInstance.TimeValue.IsNotNull())
                modelInstanceTimeOption = new ModelInstanceTimeOption(modelInstance.TimeValue);

            // modelInstanceTimeOption is only built when TimeValue is non-null, so this combined
            // check keeps the dereferences below from hitting null; an interval type of NONE also
            // yields "-".
            if (modelInstance.TimeValue.IsNotNull() && modelTimeOption.IsNotNull() && modelTimeOption.Ctime != TimeIntervalType.NONE)
            {
                DateTime start = GetTime(modelInstanceTimeOption.StartTime);
                DateTime end = GetTime(modelInstanceTimeOption.EndTime);

                int startvalue = GetTimeValue(start);
                int endvalue = GetTimeValue(end);

                // Equal ends return the raw value, skipping the increment and year formatting
                // below.
                if (startvalue == endvalue) return startvalue.ToString();

                // Both ends shift by one before formatting, so values 48 and 51 become 49 and 52,
                // which GetTimeString renders as "01," and "04," with the following year.
                startvalue++;
                endvalue++;
                string convert = GetTimeString(modelTimeOption.StartTime, startvalue) + " - " + GetTimeString(modelTimeOption.StartTime, endvalue);

                return convert;
            }

            return "-";
        }

        /// <summary>
        /// 获取模型的时间过滤选项
        /// </summary>
        /// <returns></returns>
        private TimeFilterOption GetModelTimeOption()
        {
            TimeFilterOption modelTimeOption = null;
            IEnumerable<TimeFilterOption> eo = RevitModelManager.GetAllEntities<TimeFilterOption>();

            if (eo.IsNotNull() && eo.Count() > 0)
            {
                // When several options exist, only the first is used.
                modelTimeOption = eo.ElementAt(0);
            }

            return modelTimeOption;
        }

        /// <summary>
        /// Expects a year, a dash, then month and day separated by 周. "2012-11周05" splits into
        /// 2012, then "11" and "05", giving 5 November 2012. A missing part throws
        /// IndexOutOfRangeException, and non-digit text throws FormatException.
        /// </summary>
        DateTime GetTime(string time)
        {
            string[] Years = time.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
            string[] weeks = Years[1].Split(new string[] { "周" }, StringSplitOptions.RemoveEmptyEntries);
            string[] d = weeks[1].Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);

            int year = Int32.Parse(Years[0]);
            int month = Int32.Parse(weeks[0]);
            int day = Int32.Parse(d[0]);

            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Moves the date back to the culture's first day of the week, then counts whole weeks from
        /// 1 January, starting at 1. For example, Wednesday 10 January 2024 with Sunday first moves
        /// to 7 January; 6 days / 7 truncates to 0, giving week 1.
        /// </summary>
        static int GetWeekNumber(DateTime date)
        {
            var fdow = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

            while (date.DayOfWeek != fdow)
                date = date.AddDays(-1);
            // The year comes from the moved date, so a date early in January can be counted
            // against the previous year.
            DateTime dt = new DateTime(date.Year, 1, 1);
            double z = (dt - date).TotalDays / 7;

            return (int)(Math.Abs(z) + 1);
        }

        /// <summary>
        /// Computes (month − 1) * 4 + week + weekday, with Sunday counted as 7. For example, a
        /// Wednesday in March in week 10 gives 8 + 10 + 3 = 21.
        /// </summary>
        static int GetTimeValue(DateTime start)
        {
            int months = start.Month;
            int years = start.Year;
            int weeks = GetWeekNumber(start);
            int days = (int)start.DayOfWeek;
            if (days == 0) days = 7;

            // Weeks 1 to 3 are recounted against December of the prior year. If that pushes weeks
            // above 48, the next check also runs and switches to January.
            if (weeks > 0 && weeks < 4)
            {
                years = years - 1;
                months = 12;
                weeks = Int32.Parse(CallCount(years, months, weeks));
            }

            if (weeks > 48)
            {
                years = years + 1;
                months = 1;
                weeks = Int32.Parse(CallCount(years, months, weeks));
            }

            int value = (months - 1) * 4;
            value += weeks;
            value += days;

            return value;
        }

        /// <summary>
        /// For December, adds weeks to the week number of 31 December. For other months, adds weeks
        /// mod 3 plus one to the week number of the month's first day. The date text is parsed with
        /// the current culture.
        /// </summary>
        static string CallCount(int Years, int month, int weeks)
        {
            DateTime _beforeDate = DateTime.Parse(Years.ToString() + "/" + month + "/01 00:00:00"); // 2012-11-01

            if (month == 12)
            {
                DateTime _date_31 = DateTime.Parse(Years.ToString() + "/" + month + "/31 00:00:00");
                weeks = GetWeekNumber(_date_31) + weeks;
            }
            else
            {
                weeks = GetWeekNumber(_beforeDate) + weeks % 3 + 1;
            }

            return weeks.ToString();
        }

        /// <summary>
        /// Takes the year from the text before the first dash. Values 49 to 52 become "01," to
        /// "04," followed by the next year; any other value is returned as the plain number.
        /// </summary>
        string GetTimeString(string period, int str)
        {
            string[] periods = period.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
            int year = Int32.Parse(periods[0]);
            string timeValue = str.ToString();

            if (str == 49) timeValue = "01," + (year + 1).ToString();
            if (str == 50) timeValue = "02," + (year + 1).ToString();
            if (str == 51) timeValue = "03," + (year + 1).ToString();
            if (str == 52) timeValue = "04," + (year + 1).ToString();

            return timeValue;
        }
    }

}
