/*
 * Produces the MS_FenBuFenXiangTxJiJia report. It calls three base methods in order: InitReportInf
 * with the title "铁心计价措施", then InitProjectNamesByDatabase, but only outside design mode, and
 * finally FillDataToReport, whose report it returns.
 */
using System.ComponentModel.Composition;
using BriraLin.Framework.Database;
using Stimulsoft.Report;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;


namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    /// <summary>
    /// 分部工程量汇总表-铁心
    /// </summary>
    [ReportExport(typeof(IReportProvider), ReportType.MS_FenBuFenXiangTxJiJia)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FenBuFenXiangTxJiJiaProvider : BaseFenBuFenXiangTxProvider
    {
        #region 表头
        /// <summary>
        /// 获取报表类型
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.MS_FenBuFenXiangTxJiJia; }
        }   
        #endregion

        #region 获取报表

        /// <summary>
        /// 生成报表
        /// </summary>
        /// <param name="dataWork">操作类</param>
        /// <param name="isDesignReport">是否在设计的时候生成</param>
        /// <returns></returns>
        public override StiReport GenerateReport(IDbOperator dataWork, bool isDesignReport)
        {
            
            this.InitReportInf("铁心计价措施");
            // In design mode the database project names are not loaded, and the report is filled
            // straight after InitReportInf.
            if (isDesignReport == false)
            {
                this.InitProjectNamesByDatabase(dataWork);
            }
            return this.FillDataToReport();
        }   
        #endregion
    }
}
