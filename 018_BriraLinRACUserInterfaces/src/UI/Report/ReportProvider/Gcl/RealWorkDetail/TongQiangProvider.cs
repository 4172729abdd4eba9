/*
 * Registers the TongQiang report provider with MEF under IReportProvider, keyed by
 * ReportType.RD_TongQiang; NonShared gives each import its own instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkDetail
{
    [ReportExport(typeof(IReportProvider), ReportType.RD_TongQiang)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class TongQiangProvider : BaseReportProvider
    {
        /// <summary>
        /// Matches the export attribute's key; changing one without the other makes them disagree.
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.RD_TongQiang; }
        }
    }
}
