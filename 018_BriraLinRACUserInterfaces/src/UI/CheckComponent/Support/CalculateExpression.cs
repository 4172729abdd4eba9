using System;
using System.Data;
using System.Globalization;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    /// <summary>
    /// A quantity's calculation expression as the check window shows it: the parameter it gives and
    /// the arithmetic of a formula typed by the user.
    /// </summary>
    public class CalculateExpression
    {
        /// <summary>The parameter the expression gives a value for.</summary>
        public object LinearParam { get; set; }

        /// <summary>
        /// The value of an arithmetic formula (numbers, + - * /, brackets); a formula that can't be
        /// read throws JavaScriptException.
        /// </summary>
        public static string DoMathExpression(string formula)
        {
            try
            {
                var value = new DataTable { Locale = CultureInfo.InvariantCulture }.Compute(formula, null);
                return Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is EvaluateException || ex is SyntaxErrorException || ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException)
            {
                throw new JavaScriptException(formula, ex);
            }
        }
    }
}
