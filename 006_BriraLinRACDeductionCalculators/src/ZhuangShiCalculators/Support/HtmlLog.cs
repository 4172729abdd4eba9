using BriraLin.Framework.Log.Html;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.Framework.Log.Html
{
    /// <summary>
    /// The colours a deduction's log lines are marked with.
    /// </summary>
    public static class HtmlLog
    {
        public enum HtmlColor
        {
            Green,
            Yellow,
            Blue,
            Brown,
            Red
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public static class CalculatorOptionsLogExtensions
    {
        /// <summary>
        /// Writes a line to the log of the component the deduction works on (its colour first).
        /// </summary>
        public static void Log(this CalculatorOptions options, HtmlLog.HtmlColor color, string message)
        {
            var component = options == null ? null : options.LogOpObject;
            if (component != null)
            {
                component.MyRuntimeProperties.Log("[" + color + "] " + message);
            }
        }
    }
}
