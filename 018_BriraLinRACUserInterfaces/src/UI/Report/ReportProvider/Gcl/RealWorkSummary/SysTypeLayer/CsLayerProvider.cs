/*
 * Concrete provider for the RS_CsLayer report, marked NonShared so MEF creates a new instance for
 * each import. It loads the report info for the current project and runs the shared layer report
 * with no per-work filter.
 */
using System.ComponentModel.Composition;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkSummary.SysTypeLayer
{
    /// <summary>
    /// 铜牌 - 完成工程量统计表 - 按系统类型与图层统计工程量 - CS 报表提供程序
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), ReportType.RS_CsLayer)]
    public class CsLayerProvider : BaseSysTypeLayerProvider
    {
        public override ReportType ReportType
        {
            get { return ReportType.RS_CsLayer; }
        }

        public override Stimulsoft.Report.StiReport GenerateReport(IDbOperator dbOperator, bool print)
        {
            var reportInfo = Utilities.GetReportInfo(dbOperator, ReportType, ResourceService.Service.CurrentProject.Id);
            // "Default" moves first only when there is more than one layer; without judgePart
            // every work is kept and each row gets a cell for every layer, zero where empty.
            GenerateReport(dbOperator, reportInfo, modelCollection => modelCollection.Layers.Count > 1);
            // Returns the inherited report field, even when the shared method stopped early on an
            // empty collection.
            return report;
        }
    }
}
