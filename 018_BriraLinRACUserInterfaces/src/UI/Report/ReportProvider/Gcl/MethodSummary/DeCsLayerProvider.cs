/*
 * Builds the Stimulsoft report for the MS_DeCsLayer type, the layer-grouped variant of the method
 * summary. GenerateReport gets all data through the imported method-output service, adds a
 * three-entry report array with system id, report name and subject name, and passes these to
 * SetReport with the de_zhi_cs_by_Layer_Z.mrt template. Three empty lists go along with them, so
 * the template's sources of those names are present but hold no rows.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.Framework;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.UI;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using Stimulsoft.Report;
namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    /// <summary>
    /// The key given here must match the ReportType property below. NonShared gives each import a
    /// new instance.
    /// </summary>
    [ReportExport(typeof(IReportProvider), ReportType.MS_DeCsLayer)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeCsLayerProvider : BaseReportProvider
    {
        #region 服务
        /// <summary>
        /// 输出服务
        /// </summary>
        [Import]
        IMethodOutService srv_MethodOut { get; set; }   
        #endregion

        #region 属性
        /// <summary>
        /// 报告类型
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.MS_DeCsLayer; }
        }
        #endregion
        /// <summary>
        /// 构造报表
        /// </summary>
        /// <param name="dataContracter">数据库操作</param>
        /// <param name="isCancel">取消</param>
        public override StiReport GenerateReport(IDbOperator dataContracter, bool isCancel)
        {
            #region 构造数据集

            string ReportName = "module_gcl_de_object_z_gz_gz";
            
            // The data is fetched before any cancel check, so a cancelled call still pays for this
            // query.
            var de = srv_MethodOut.GetAllDeReport(dataContracter);  
            // kvps, datas and datasBlankGrid are never filled, so each reaches the template as an
            // empty data source.
            List<object> kvps = new List<object>();
            List<MethodItemModel> datas = new List<MethodItemModel>();
            List<BlankGridModel> datasBlankGrid = new List<BlankGridModel>();
            // Unlike the MS_DeBuHanCs report, this array also carries the subject name, read from
            // the same Math_Calculation object as the system id.
            object []report =
            {
                new { SystemId= de.Math_Calculation.SystemId },
                new { ReportName= ReportName },
                new {SbjName = de.Math_Calculation.NAME }
            };
            if (isCancel)
                return null;
            #endregion
            if (isCancel)
                return null;
            #region 返回报表
            // The property names of this anonymous object, such as DeStrCalculationVar_V and kvps,
            // become the data source names that the template binds to.
            return SetReport("ReportProvider\\Gcl\\MethodSummary\\de_zhi_cs_by_Layer_Z.mrt", ReportName, new List<object>{
                new {de.Deds, de.DeStrBasicLp, de.DeStrCalculation, de.DeStrCalculationVar_V, de.DeStrCalculationVar, de.DeStrCalculationVar_Layer, kvps, report, datas, datasBlankGrid, de.DeStrTime,
                de.TableInfo}
            });
            #endregion
        }
    }
}
