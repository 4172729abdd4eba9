/*
 * Exports a report provider for the MD_QdLayer report type through MEF, and its non-shared
 * creation policy gives each import a new instance. ReportType returns the same value as the
 * export attribute. GenerateReport builds no StiReport and instead throws an application exception
 * with code 100070.
 */
#region

using System.ComponentModel.Composition;
using BriraLin.Framework.Database;
using BriraLin.Framework.Exception;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Base;
using BriraLin.RAC.UserInterfaces.ViewModels;
using Stimulsoft.Report;
using BriraLin.RAC.UserInterfaces.UI.Report.Models;

#endregion
namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodDetail {
    /// <summary>
    /// 工程量-在清单-分量分部统计表
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), ReportType.MD_QdLayer)]
    public class QdLayerProvider : BaseReportProvider {

        public override ReportType ReportType
        {
            get
            {
                return ReportType.MD_QdLayer;
            }
        }

        public override StiReport GenerateReport(IDbOperator dbOper, bool isChinaFees)
        {
            throw new ApplicationException("100070", "UI.Report");
        }

        /// <summary>
        /// Free-modify items keep their stored level, and all others are placed one level deeper,
        /// so a stored level of 2 gives 3.
        /// </summary>
        private int GetHierachyLevel(MethodItemModel itemModel) {
            return itemModel.IsFreeModify
                   ? itemModel.HierarchyLevel
                   : itemModel.HierarchyLevel + 1;
        }
    }
}
