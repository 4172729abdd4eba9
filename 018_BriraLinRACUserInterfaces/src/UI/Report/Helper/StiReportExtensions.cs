using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.Helper
{
    public static class StiReportExtensions
    {
        /// <summary>
        /// Gives the report's variable of this name the value, adding the variable when the
        /// template has none.
        /// </summary>
        public static void AddVar(this StiReport report, string name, object value)
        {
            report[name] = value;
        }
    }
}
