/*
 * Builds a Stimulsoft report through a database operator. TemplatePath is read-only and
 * ShowProgress is write-only.
 */
using BriraLin.Framework.Database;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider
{
  public interface IReportProvider
  {
    bool ShowProgress { set; }

    string TemplatePath { get; }

    StiReport GenerateReport(IDbOperator dbOperator, bool isSetData);
  }
}
