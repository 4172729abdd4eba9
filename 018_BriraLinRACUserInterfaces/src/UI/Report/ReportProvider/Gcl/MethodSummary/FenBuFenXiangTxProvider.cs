/*
 * Produces the MS_FenBuFenXiangTx report, following the same three-step sequence as the JiJia
 * provider with the same "铁心计价措施" title. Only the ReportType differs from that provider.
 */
using BriraLin.RAC.UserInterfaces.UI.ExamineGclOut.Fun;
using BriraLin.Framework.Database;
using Stimulsoft.Report;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.Services;
using BriraLin.RAC.UserInterfaces.UI.GclOut.GclWorkModels;
using System.ComponentModel.Composition;


namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    /// <summary>
    /// 分部工程量汇总表-铁心
    /// </summary>
    [ReportExport(typeof(IReportProvider), ReportType.MS_FenBuFenXiangTx)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FenBuFenXiangTxProvider : BaseFenBuFenXiangTxProvider
    {
        #region 表头
        /// <summary>
        /// 获取报表类型
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.MS_FenBuFenXiangTx; }
        }
        #endregion

        #region 获取报表

        /// <summary>
        /// 生成报表
        /// </summary>
        /// <param name="dataWork">操作类</param>
        /// <param name="isDesignReport">是否在设计的时候生成</param>
        /// <returns>报表</returns>
        public override StiReport GenerateReport(IDbOperator dataWork, bool isDesignReport)
        {
            this.InitReportInf("铁心计价措施");
            // The database is queried for project names only when not designing. In a design-time
            // run, FillDataToReport follows InitReportInf directly, without those names.
            if (isDesignReport == false)
            {
                this.InitProjectNamesByDatabase(dataWork);
            }
            return this.FillDataToReport();
        }

        #endregion
    }
}
