/*
 * Builds a per-layer summary report from a Stimulsoft template for the passed method items. Items
 * are grouped by layer and sorted by starting floor. Each layer's graphic type comes from the
 * TuXingTempModel rows of its top item. Its area and weight totals are computed from the items,
 * unless a work-out record replaces them. The layer's rows and total variables are then registered
 * on the report. The project info and header tables are built before any layer data is added.
 */
using BriraLin.Framework;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Data;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.Providers;
using BriraLin.RAC.UserInterfaces.UI.Report.Utils;
using BriraLin.RAC.UserInterfaces.UI.ReportRes.MethodSummary;
using Microsoft.Practices.Prism.Logging;
using Stimulsoft.Report;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.Report.Helper;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    [ReportExport(typeof(IReportProvider),ReportType.MS_FenBuFenXiang)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FenBuFenXiangProvider : BaseFenBuFenXiangTxProvider
    {
        [Import]
        private ILogger Logger { get; set; }

        public override ReportType ReportType
        {
            get
            {
                return ReportType.MS_FenBuFenXiang;
            }
        }

        public override StiReport GenerateReport(IDbOperator dd, bool needSetBkg)
        {
            var report = StiReportOperator.LoadReport(ReportResource.AllReports.FenBuFenXiangBiao, DbHelper.DefaultHelper,needSetBkg);

            // The project info and header tables take slots 1 and 2, and the extra increment below
            // leaves slot 3 empty before the layer loop starts.
            int index = 1;
            BuildProjectInfoTable(index++, report, dd);

            BuildProjectHeaderTable(index++, report, dd);

            index++;
            // Only items with IsPass set are reported, one group per LayerID. A layer whose items
            // all fail produces no output at all.
            var layerCodes = from t in dd.SelfQuery<MethodItemModel>()
                             where t.IsPass
                             group t by t.LayerID into g
                             select g;

            var sqModels = from t in dd.SelfQuery<SQWorkOut>()
                           select t;

            foreach (var layerCode in layerCodes)
            {
                var layerModels = from t in layerCode
                                  orderby t.StartFloor ascending
                                  select t;
                var modelArr = layerModels.ToArray();

                // After sorting, the last item has the highest StartFloor, and its ID selects the
                // graphic rows. A layer with no matching TuXingTempModel row is skipped whole, so
                // it adds no data and no variables.
                var tx = from t in dd.SelfQuery<TuXingTempModel>() where t.ModelID == modelArr.Last().ID select t.ModelType;
                if (tx == null || tx.Count() == 0)
                {
                    continue;
                }
                var txArr = tx.ToArray();
                double totalArea = 0;
                int totalWeight = 0;
                // Every item of the layer is summed. Each area counts twice, e.g. 3.5 becomes 7.
                for (int m = 0; m < modelArr.Length; m++)
                {
                    totalArea += (modelArr[m].TotalArea * 2);
                    if (modelArr[m].TotalWeightKG != null)
                    {
                        totalWeight += modelArr[m].TotalWeightKG.Value;
                    }
                }

                // A work-out record keyed to the lowest-floor item, when present, replaces both
                // the doubled area sum and the weight sum. The computed totals are only a
                // fallback.
                SQWorkOut sqModel = sqModels.Where(t => t.MethodItemID == modelArr.First().ID).FirstOrDefault();
                if (sqModel != null)
                {
                    totalArea = sqModel.Total;
                    totalWeight = sqModel.HSLTotalWeight;
                }
                var type = GclHelper.GetTuXingType(tx);
                
                // Each row keeps its own item's doubled area, while the variables below carry the
                // layer total. Price is the part of the name before the first hyphen.
                var data = from t in layerModels
                           let img = GclHelper.GetImage(t, Logger)
                        select new { idx = 1, Price = t.Name.CavSubStr(0, t.Name.IndexOf("-")), Type = type, Area = t.TotalArea * 2, ID = t.ID, Img = img, TXType = t.TuxingType };
                report.RegData("DataSource", "DataSource" + report.RenderedPages.Count, data);
                report.Dictionary.Variables.Add("type", type);
                // Area is written with two decimals, so items of 3.5 and 2 give a total of 11 and
                // the text "11.00". Weight is written as whole kilograms, and its pound conversion
                // with two decimals.
                report.Dictionary.Variables.Add("area", totalArea.ToString("f2"));
                report.Dictionary.Variables.Add($"kg",totalWeight.ToString());
                report.Dictionary.Variables.Add($"pound", MathUtil.FromKG2LB(totalWeight).ToString("f2"));
                index++;
            }

            // This clearing runs once every layer has been registered. The data passed to RegData
            // is held in the report's data store, not in this dictionary list.
            report.Dictionary.DataSources.Clear();
            report.Dictionary.Resources.Clear();

            return report;
        }
    }
}
