/*
 * Abstract provider layer that makes ReportType and GenerateReport abstract again, so each
 * concrete subclass must supply its own key and build a Stimulsoft report from an IDbOperator.
 */
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider
{
    public abstract class BaseRuntimeReportProvider : BaseReportProvider
    {
        protected BaseRuntimeReportProvider()
        {
        }

        public override abstract ReportType ReportType { get; }

        public override abstract StiReport GenerateReport(IDbOperator dbOperator, bool viewer);
    }
}
