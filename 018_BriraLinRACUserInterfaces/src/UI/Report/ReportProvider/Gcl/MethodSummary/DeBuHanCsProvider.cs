/*
 * Builds the Stimulsoft report for the MS_DeBuHanCs type. GenerateReport loads every data table
 * through the imported method-output service, wraps the system id and a fixed report name into a
 * small array, and hands both to the base class's SetReport together with the de_bu_han_cs.mrt
 * template. Cancellation is checked only after the service call, so the data is always fetched
 * before a cancel can return null.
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
    /// The key given here must match the ReportType property below. NonShared gives each import its
    /// own instance, and with it its own injected service.
    /// </summary>
    [ReportExport(typeof(IReportProvider), ReportType.MS_DeBuHanCs)] 
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeBuHanCsProvider : BaseReportProvider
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
            get { return ReportType.MS_DeBuHanCs; }
        }
        #endregion
        /// <summary>
        /// 构造报表
        /// </summary>
        public override StiReport GenerateReport(IDbOperator dataContracter, bool isCancel)
        {
            #region 构造数据集

            // This name goes both into the report array and into SetReport as its second argument.
            string ReportName = "module_gcl_de_object_z_bz_bz";
            
            var de = srv_MethodOut.GetAllDeReport(dataContracter);

            object []report =
            {
                new { SystemId= de.Math_Calculation.SystemId },
                new { ReportName= ReportName }
            };
            if (isCancel)
                return null;
            #endregion
            if (isCancel)
                return null;
            #region 返回报表
            // Anonymous-type property names come from the member names, so the template sees data
            // sources named Deds, report, TableInfo and so on; renaming the local report would
            // rename that source.
            return SetReport("ReportProvider\\Gcl\\MethodSummary\\de_bu_han_cs.mrt", ReportName, new List<object>{
                new {de.Deds, de.DeStrBasicLp, de.DeStrCalculation, report, de.DeStrTime,
                de.TableInfo, de.DeStrCalculationVar, de.DeStrCalculationVar_Layer, de.DeWater}
            });
            #endregion
        }
    }
}
