/*
 * Builds the MS_CsDe report. It loads the layout from ReportReceipt and tab-indents the name of
 * every row whose item is a main regional item. It then binds the table and assigns parameters
 * before filling the header and footer. Page parameters are only assigned when ReportReceipt is
 * not empty.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportData.Gcl.MethodSummary;
using BriraLin.RAC.UserInterfaces.UI.Report.Utils;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    /// <summary>
    /// MEF exports this under IReportProvider keyed by MS_CsDe, and NonShared gives every import
    /// its own instance.
    /// </summary>
    [ReportExport(typeof(IReportProvider), ReportType.MS_CsDe)]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class CsDeProvider : BaseReportProvider
    {
        [Import]
        private ReportDataService DataService { get; set; }

        /// <summary>
        /// This value matches the export key above.
        /// </summary>
        public override ReportType ReportType
        {
            get { return Enum.ReportType.MS_CsDe; }
        }

        public override StiReport GenerateReport(IDbOperator dbOperator, bool includeParam)
        {
            var report = this.GetReport();
            report.Load(this.ReportReceipt);

            //填充措施费用中序号列的值
            table.Rows.OfType<System.Data.DataRow>().Where(
                r => new ReportDataService().IsMainRegionalDeItem(
                        r[ElementExtractUtil.SSDEFID].ToString(), dbOperator))
                        .ToList().ForEach(r =>
            {
                // A null name becomes just the tab, and a name "A" becomes "\tA".
                r[ElementExtractUtil.SDEITEMNAME] = "\t" + (r[ElementExtractUtil.SDEITEMNAME] == null ? "" : r[ElementExtractUtil.SDEITEMNAME].ToString());
                // This runs after the prefix, so with a spread value "B" the result is "\tAB",
                // which carries the tab as well.
                r[ElementExtractUtil.SDEITEMNAMESPREAD] = r[ElementExtractUtil.SDEITEMNAME] + r[ElementExtractUtil.SDEITEMNAMESPREAD].ToString();
            });
            report.RegData(table); //将datatable绑定到打印报表

            this.AssignedParameter("Path", GetCustomParameter("Path"));    //传入自定义参数
            // ReportForm receives the enum name, here "MS_CsDe".
            this.AssignedParameter("ReportForm", this.ReportType.ToString());

            //报表中的大写
            if (!string.IsNullOrEmpty(ReportReceipt))
            {
                this.AssignedParameter("R", Resources.EngResources.PieceLetterR);
                this.AssignedParameter("L", Resources.EngResources.PieceLetterL);
                this.AssignedParameter("E", Resources.EngResources.PieceLetterE);
                // G is the largest Page among all rows, where each row's Page is derived by
                // PageDataItemRow from its PageId, and it is passed as a string.
                this.AssignedParameter("G", table.Rows.OfType<System.Data.DataRow>().Select(
                    r => new BriraLin.RAC.UserInterfaces.Model.PageDataItemRow { PageId = r["PageId"].ToString() }).Max(y => y.Page).ToString());
            }
            base.FillHeader(dbOperator);
            base.FillFoot(dbOperator);
            return report;
        }
    }
}
