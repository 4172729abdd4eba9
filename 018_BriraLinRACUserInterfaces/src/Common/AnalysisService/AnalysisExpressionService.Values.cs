using System;
using System.Globalization;

namespace BriraLin.RAC.UserInterfaces.Common.AnalysisService
{
    /// <summary>
    /// The rest of AnalysisExpressionService: how a token's value is written into the expression.
    /// </summary>
    public partial class AnalysisExpressionService
    {
        /// <summary>
        /// A number is kept as the running result and written in the round format; text is written as it
        /// is; no value is written "--".
        /// </summary>
        private static string GetResultValue(ref double result, object value, string roundFormat, string id)
        {
            if (value == null)
            {
                return "--";
            }
            var text = value as string;
            double number;
            if (text != null && !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return text;
            }
            number = text != null ? text.ConvertStringToDouble() : Convert.ToDouble(value, CultureInfo.InvariantCulture);
            result = number;
            return number.ToString(roundFormat, CultureInfo.InvariantCulture);
        }
    }
}
