/*
 * Builds the MS_CsQd report in the same steps as the definition-based variant. It loads the
 * layout, marks main regional item rows with a leading tab and binds the table. It then sets the
 * path, form and letter parameters, adds a page total when a layout path exists, and fills the
 * header and footer.
 */
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportData.Gcl.MethodSummary;
using BriraLin.RAC.UserInterfaces.UI.Report.Utils;
using Stimulsoft.Report;
using BriraLin.RAC.UserInterfaces.Model;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    /// <summary>
    /// The export key MS_CsQd lets the report factory pick this provider, and NonShared creates a
    /// new instance per import.
    /// </summary>
    [ReportExport(typeof(IReportProvider), ReportType.MS_CsQd)]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class CsQdProvider : BaseReportProvider
    {
        [Import]
        private ReportDataService DataService { get; set; }

        public override ReportType ReportType
        {
            // The value must stay equal to the export key above.
            get { return ReportType.MS_CsQd; }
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
                // The tab is added in front of the existing name, and a null name gives a lone
                // tab.
                r[ElementExtractUtil.SDEITEMNAME] = "\t" + (r[ElementExtractUtil.SDEITEMNAME] == null ? "" : r[ElementExtractUtil.SDEITEMNAME].ToString());
                // This reads the already-prefixed name, so name "A" and spread "B" give "\tAB".
                r[ElementExtractUtil.SDEITEMNAMESPREAD] = r[ElementExtractUtil.SDEITEMNAME] + r[ElementExtractUtil.SDEITEMNAMESPREAD].ToString();
            });

            report.RegData(table);      //将datatable绑定到打印报表

            this.AssignedParameter("Path", GetCustomParameter("Path"));    //传入自定义参数
            // ReportForm receives "MS_CsQd".
            this.AssignedParameter("ReportForm", this.ReportType.ToString());

            //报表中的大写
            if (!string.IsNullOrEmpty(ReportReceipt))
            {
                AssignedParameter("R", Resources.EngResources.PieceLetterR);
                AssignedParameter("L", Resources.EngResources.PieceLetterL);
                AssignedParameter("E", Resources.EngResources.PieceLetterE);
                
                // PageTotal is the largest Page over all rows, derived from each PageId, and it is
                // passed as the maximum value itself without conversion to a string.
                AssignedParameter("PageTotal", table.Rows.OfType<System.Data.DataRow>().Select(
                    r => new PageDataItemRow { PageId = r["PageId"].ToString() }).Max(y => y.Page));
            }
            base.FillHeader(dbOperator);
            base.FillFoot(dbOperator);
          
            return report;
        }

    }
}
