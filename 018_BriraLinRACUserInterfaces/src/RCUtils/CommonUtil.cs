using System;
using System.Collections.Generic;
using System.Globalization;
using BriraLin.Framework.Logging;

namespace BriraLin.RAC.RCUtils
{
    /// <summary>
    /// What the step progress window asks of the pricing (套价) of a cost program: this product prices
    /// nothing, so no pricing runs, none is to stop and none keeps results; and how it shows a time.
    /// </summary>
    public static class CommonUtil
    {
        /// <summary>
        /// Whether the old pricing engine is in use: this product has none.
        /// </summary>
        public static bool IsOldTaoJie()
        {
            return false;
        }

        /// <summary>
        /// Stops the pricing under way: none runs here.
        /// </summary>
        public static void CalculationFormulaHelperSencondStop()
        {
        }

        /// <summary>
        /// Clears the pricing's results kept for the session: none are kept here.
        /// </summary>
        public static void Clear()
        {
        }

        /// <summary>
        /// A time in seconds as hours, minutes and seconds (hh:mm:ss).
        /// </summary>
        public static string FormatSecond(double seconds)
        {
            var time = TimeSpan.FromSeconds(Math.Max(0.0, seconds));
            return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
        }
    }

    public static class LogUtil
    {
        /// <summary>
        /// Writes a line of the pricing's log to the add-in's log.
        /// </summary>
        public static void WriteParticipleLogInfo(string message, bool isParticiple)
        {
            Logger.Info(message);
        }
    }

    /// <summary>
    /// The cost platform's contract of the project (whether it takes the standard of change, hasPSSTD):
    /// this product is on no platform, so it has none.
    /// </summary>
    public static class PlatformCommon
    {
        public static Dictionary<string, bool> GetChangeContractInfo()
        {
            return null;
        }
    }
}
