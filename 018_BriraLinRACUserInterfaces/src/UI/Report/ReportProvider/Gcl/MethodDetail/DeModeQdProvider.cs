/*
 * Builds the report for ReportType.MD_DeModeQd without an injected view model. GenerateReport gets
 * the report from the base class and fills its dictionary variables from two base-class sources:
 * LoadSelectedMethodInfo supplies the list and method settings, and LoadQdSummaryInfo().Summary
 * supplies the cost totals. After it adds the QF table path, it passes the report to
 * LoadLocalReport and returns it. Unlike the DeLayer provider, it makes no RegData call and runs
 * no measure fee calculation.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodDetail
{
    /// <summary>
    /// The export's ReportType and the ReportType property both give MD_DeModeQd and must stay in
    /// step.
    /// </summary>
    [ReportExport(typeof(IReportProvider), ReportType.MD_DeModeQd)]
    [PartCreationPolicy(CreationPolicy.NonShared)]//避免MEF导出部件实例缓存，而是每次都构造一个新的导出部件实例
    public class DeModeQdProvider : BaseReportProvider
    {
        public override ReportType ReportType
        {
            get { return ReportType.MD_DeModeQd; }
        }

        public override StiReport GenerateReport(IDbOperator operatorDb, bool isLandScape = false)
        {
            // isLandScape also goes to LoadLocalReport, so loading and final setup use the same
            // orientation.
            var report = GetExistReport(operatorDb, isLandScape);

            // Each line calls LoadSelectedMethodInfo or LoadQdSummaryInfo again instead of keeping
            // one result, so each variable gets whatever the helper returns at that call. The name
            // is read through Qd.Info, while the code below is read from Qd directly.
            report.Dictionary.Variables["QdName"].ValueObject = LoadSelectedMethodInfo().Qd.Info.Name;//清单名称
            report.Dictionary.Variables["QdCode"].ValueObject = LoadSelectedMethodInfo().Qd.Code;//清单编号
            report.Dictionary.Variables["QdVersionCode"].ValueObject = LoadSelectedMethodInfo().QdVersionCode;//清单版本号        
            report.Dictionary.Variables["QdIfStand"].ValueObject = LoadSelectedMethodInfo().IsStandardQd;//是否为标准清单   
            report.Dictionary.Variables["JHDD"].ValueObject = LoadSelectedMethodInfo().ProcessingPlace;//加工地点              
            report.Dictionary.Variables["ManSync"].ValueObject = LoadSelectedMethodInfo().IsResourceSync;//人材机是否同步
            report.Dictionary.Variables["GFFeeSetting"].ValueObject = LoadSelectedMethodInfo().GFFeeSetting;//规费计算基础
            report.Dictionary.Variables["PersonFlt"].ValueObject = LoadSelectedMethodInfo().LocalLaborPrice;//当地工价
            report.Dictionary.Variables["PlaneFlt"].ValueObject = LoadSelectedMethodInfo().PlaneFactor;//平面系数
            report.Dictionary.Variables["ElevationFlt"].ValueObject = LoadSelectedMethodInfo().ElevationFactor;//立面系数
            report.Dictionary.Variables["SectionFlt"].ValueObject = LoadSelectedMethodInfo().SectionFactor;//剖面系数
            report.Dictionary.Variables["SumSupplementFee"].ValueObject = LoadSelectedMethodInfo().SumSupplementFee;//其他费用
            report.Dictionary.Variables["GFCoefficient"].ValueObject = LoadSelectedMethodInfo().GFCoefficient;//规费系数
            report.Dictionary.Variables["GFFeeItem"].ValueObject = LoadSelectedMethodInfo().GFFeeItem;//规费缴纳项
            report.Dictionary.Variables["SumAppendixFix"].ValueObject = LoadSelectedMethodInfo().AppendixFixFactor;//附加工料修正系数
            // From here the values come from the summary totals rather than the method settings,
            // and the block switches back to method info at IfIllegal.
            report.Dictionary.Variables["BaseCost"].ValueObject = LoadQdSummaryInfo().Summary.BaseCost;//基价
            report.Dictionary.Variables["FbFxCost"].ValueObject = LoadQdSummaryInfo().Summary.FbFxCost;//分部分项定额合计
            // Here the report variable name differs from the property it takes: ZjCost is filled
            // from DirectCost and CsFeeCost from MeasureFeeCost. The template must be matched by
            // the string key, not by the property name.
            report.Dictionary.Variables["ZjCost"].ValueObject = LoadQdSummaryInfo().Summary.DirectCost;//直接费
            report.Dictionary.Variables["CsFeeCost"].ValueObject = LoadQdSummaryInfo().Summary.MeasureFeeCost;//措施费合计
            report.Dictionary.Variables["QTExtraCost"].ValueObject = LoadQdSummaryInfo().Summary.OtherExtraCost;//其他费用合计
            report.Dictionary.Variables["GFExtraCost"].ValueObject = LoadQdSummaryInfo().Summary.GFExtraCost;//规费合计
            report.Dictionary.Variables["AmountOfUnivalence"].ValueObject = LoadQdSummaryInfo().Summary.UnitCost;//单方造价
            report.Dictionary.Variables["IfIllegal"].ValueObject = LoadSelectedMethodInfo().IfIllegal;//是否规费双取   
            report.Dictionary.Variables["FeeRate"].ValueObject = LoadSelectedMethodInfo().FeeRate;//费率(%)            
            report.Dictionary.Variables["FeeRateLimit"].ValueObject = LoadSelectedMethodInfo().FeeRateLimit;//费率取值范围      
            // DeLayerProvider fills the same variable name from the same base-class helper.
            report.Dictionary.Variables["QFTablePath"].ValueObject = LoadQFTablePath();

            // This runs after every variable has been set.
            LoadLocalReport(report, isLandScape);

            return report;
        }
    }
}
