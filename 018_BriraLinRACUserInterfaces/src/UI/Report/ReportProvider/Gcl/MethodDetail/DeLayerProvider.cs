/*
 * Builds the report for ReportType.MD_DeLayer from an imported MethodSummaryViewModel.
 * GenerateReport gets the report from the base class and registers the view model's method items
 * as "Data". It copies the summary fields into report variables, then runs DataInit and asks the
 * view model to compute the measure fee, handing it GetDetailItemLevel as the level rule. Last, it
 * clears the dictionary data sources, registers the QF interval data and passes the report to
 * LoadLocalReport before returning it.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.Framework.Database;
using BriraLin.RAC.Common.Module;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.UserControls;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodDetail
{
    /// <summary>
    /// The export ties this provider to MD_DeLayer, and the ReportType property returns the same
    /// value, so the two must be changed together.
    /// </summary>
    [ReportExport(typeof(IReportProvider), ReportType.MD_DeLayer)]
    [PartCreationPolicy(CreationPolicy.NonShared)]//避免MEF导出部件实例缓存，而是每次都构造一个新的导出部件实例
    public class DeLayerProvider : BaseReportProvider
    {
        /// <summary>
        /// MEF fills this when the provider is composed, and GenerateReport reads it on almost
        /// every line, so composition must finish before GenerateReport is called.
        /// </summary>
        [Import]
        private MethodSummaryViewModel SummaryViewModel { get; set; }

        public override ReportType ReportType
        {
            get { return ReportType.MD_DeLayer; }
        }

        public override StiReport GenerateReport(IDbOperator operatorDb, bool isLandScape = false)
        {
            // The same landscape flag goes to LoadLocalReport below, so loading and final setup
            // use one orientation.
            var report = GetExistReport(operatorDb, isLandScape);

            //set parameters value
            report.RegData("Data", SummaryViewModel.MethodItems);//设置工作表数据源

            report.Dictionary.Variables["QdName"].ValueObject = SummaryViewModel.QdName;//清单名称
            report.Dictionary.Variables["QdCode"].ValueObject = SummaryViewModel.QdCode;//清单编号
            report.Dictionary.Variables["QdVersionCode"].ValueObject = SummaryViewModel.QdVersionCode;//清单版本号        
            report.Dictionary.Variables["QdIfStand"].ValueObject = SummaryViewModel.IsStandardQd;//是否为标准清单  
            report.Dictionary.Variables["FeeRate"].ValueObject = SummaryViewModel.FeeRate;//费率(%)            
            report.Dictionary.Variables["FeeRateLimit"].ValueObject = SummaryViewModel.FeeRateLimit;//费率取值范围      
            report.Dictionary.Variables["IfIllegal"].ValueObject = SummaryViewModel.IfIllegal;//是否规费双取   
            report.Dictionary.Variables["AppSpecialType"].ValueObject = SummaryViewModel.AppSpecialType;//专业专业参数
            report.Dictionary.Variables["JHDD"].ValueObject = SummaryViewModel.ProcessingPlace;//加工地点              
            report.Dictionary.Variables["ManSync"].ValueObject = SummaryViewModel.IsResourceSync;//人材机是否同步
            report.Dictionary.Variables["PersonFlt"].ValueObject = SummaryViewModel.LocalLaborPrice;//当地工价
            report.Dictionary.Variables["PlaneFlt"].ValueObject = SummaryViewModel.PlaneFactor;//平面系数
            report.Dictionary.Variables["ElevationFlt"].ValueObject = SummaryViewModel.ElevationFactor;//立面系数
            report.Dictionary.Variables["SectionFlt"].ValueObject = SummaryViewModel.SectionFactor;//剖面系数
            report.Dictionary.Variables["SumAppendixFix"].ValueObject = SummaryViewModel.AppendixFixFactor;//附加工料修正系数
            report.Dictionary.Variables["AmountOfUnivalence"].ValueObject = SummaryViewModel.UnitCost;//单方造价
            report.Dictionary.Variables["EnableInSteel"].ValueObject = SummaryViewModel.EnableInnerSteel;//内置钢筋计算
            // This value comes from a base-class helper rather than from the view model.
            report.Dictionary.Variables["QFTablePath"].ValueObject = LoadQFTablePath();

            //计算措施费
            DataInit();
            // The level rule is handed over as a method group, and CalculateMeasureFee decides
            // which detail items it is applied to.
            SummaryViewModel.CalculateMeasureFee(GetDetailItemLevel);

            //set datasource
            report.Dictionary.DataSources.Clear();
            // This is registered after the dictionary's data sources are cleared, and its rows
            // come from the base-class LoadQFInterval.
            report.RegData("QFInterval", LoadQFInterval());

            //set report
            LoadLocalReport(report, isLandScape);

            //show
            return report;
        }

        /// <summary>
        /// Maps a detail item to a level by the runtime type of its Data: a RootModel gives 5 and a
        /// DetailGroupModel gives 6.
        /// </summary>
        private int GetDetailItemLevel(DetailItemModel a)
        {
            if (a.Data is RootModel)
            {
                return 5;
            }
            else if (a.Data is DetailGroupModel)
            {
                return 6;
            } 

            // Any other Data falls through to -1, and so does a null Data, because an is-check on
            // null is false.
            return -1;
        }
    }
}
