using BriraLin.Framework.Factories;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider;

namespace BriraLin.RAC.UserInterfaces.UI.Report.Factory
{
    /// <summary>
    /// The report providers exported with ReportExport, by report type.
    /// </summary>
    public interface IReportFactory : IFactoryWithOneKey<IReportProvider, ReportType>
    {
    }
}
