using System;
using System.Data;
using System.Globalization;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models
{
    /// <summary>
    /// Applies a quota item's conversions to a quantity: the code conversion (定额换算, the quota's
    /// unit factor, e.g. "100" for a quota counted per 100 m³) divides it, then the allocation
    /// conversion (分配换算) is applied, either a factor ("0.5") or an operation on the result
    /// ("*1.05", "+2").
    /// </summary>
    public static class QdConverstUtil
    {
        public static double Convert(double work, string deConversion, string assignConversion)
        {
            double value = work / double.Parse(deConversion, CultureInfo.InvariantCulture);
            string assign = assignConversion.Trim();
            if (assign.Length == 0)
            {
                return value;
            }
            double factor;
            if (double.TryParse(assign, NumberStyles.Float, CultureInfo.InvariantCulture, out factor))
            {
                return value * factor;
            }
            if ("+-*/".IndexOf(assign[0]) < 0)
            {
                throw new FormatException("分配换算不是系数或运算: " + assignConversion);
            }
            var expression = "(" + ((decimal)value).ToString(CultureInfo.InvariantCulture) + ")" + assign;
            return System.Convert.ToDouble(new DataTable().Compute(expression, null), CultureInfo.InvariantCulture);
        }
    }
}
