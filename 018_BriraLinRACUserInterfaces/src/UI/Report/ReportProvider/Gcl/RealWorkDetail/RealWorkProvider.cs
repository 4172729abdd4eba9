/*
 * Registers the real-work report provider with MEF under IReportProvider, keyed by
 * ReportType.RD_RealWork; NonShared makes the container create a fresh instance for each import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkDetail
{
    [ReportExport(typeof(IReportProvider), ReportType.RD_RealWork)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class RealWorkProvider : BaseReportProvider
    {
        /// <summary>
        /// Returns the same ReportType used as the export key, so the provider identifies itself as
        /// the type it was registered under.
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.RD_RealWork; }
        }
    }
}
