/*
 * Builds a per-layer quantity report for passed method items. Items are grouped by layer number,
 * name and height, and each group gets its own data set and suffixed variables. Group totals are
 * summed from the items unless a work-out record overrides them. A running weight across all
 * groups is written out as grand totals after the loop.
 */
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
using Stimulsoft.Report.Dictionary;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.Report.Helper;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    [ReportExport(typeof(IReportProvider),ReportType.MS_QdLayer)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdLayerProvider : BaseFenBuFenXiangTxProvider
    {
        public override ReportType ReportType
        {
            get { return ReportType.MS_QdLayer; }
        }

        public override StiReport GenerateReport(IDbOperator dd, bool needSetBkg)
        {
            var report = StiReportOperator.LoadReport(ReportResource.AllReports.QD_Layer, DbHelper.DefaultHelper, needSetBkg);

            // Grouping uses the full number, name and height combination. Two layers that share a
            // number but differ in height therefore form separate groups.
            var data = from t in dd.SelfQuery<MethodItemModel>()
                       where t.IsPass
                       group t by new { t.LayerNum, t.LayerName, t.LayerHeight } into g
                       select g;

            int index = 1;
            BuildProjectInfoTable(index++, report, dd);

            BuildProjectHeaderTable(index++, report, dd);

            // Kilogram total across all groups, written out once after the loop.
            int allWeight = 0;
            foreach (var item in data)
            {
                double totalArea = 0;
                int totalWeight = 0;
                var gItems = item.ToList();
                // Unlike the per-layer report that doubles each area, this one sums areas as
                // stored. Items with a null weight add nothing to the weight total.
                gItems.ForEach(t =>
                {
                    totalArea += t.TotalArea;
                    if (t.TotalWeightKG.HasValue)
                    {
                        totalWeight += t.TotalWeightKG.Value;
                    }
                });

                // This query runs again for each group. A record matched to the group's first item
                // overrides both totals, and the overridden weight is the one added to the grand
                // total.
                SQWorkOut sqModel = dd.SelfQuery<SQWorkOut>().Where(t => t.MethodItemID == gItems.First().ID).FirstOrDefault();
                if (sqModel != null)
                {
                    totalArea = sqModel.Total;
                    totalWeight = sqModel.HSLTotalWeight;
                }
                allWeight += totalWeight;
                // The data set is named by the anonymous key's ToString, which lists all three key
                // properties. Every row carries the group's total area and weight rather than the
                // item's own.
                report.RegData("DefaultDataSource", item.Key.ToString(), from t in gItems select new { Daima = t.Name.CavSubStr(0, t.Name.IndexOf("-")), FBStart = t.StartFloor, FBEnd = t.EndFloor, Area = totalArea, totalWeight = totalWeight, SignPos = t.SignLocation, });
                // Suffixes follow the counter, which is already 3 after the two tables. The first
                // group writes lc2, lh2, pound2, kg2 and area2, and the second writes lc3 and so
                // on.
                report.Dictionary.Variables.Add($"lc{index - 1}", item.Key.LayerName);
                report.Dictionary.Variables.Add($"lh{index - 1}", item.Key.LayerHeight);
                report.Dictionary.Variables.Add($"pound{index - 1}", MathUtil.FromKG2LB(totalWeight).ToString("f2"));
                report.Dictionary.Variables.Add($"kg{index - 1}", totalWeight.ToString());
                report.Dictionary.Variables.Add($"area{index - 1}", totalArea.ToString("f2"));
                // This adds the variable name only once, on the first layer.
                if (report.Dictionary.Variables["cutwithhsl"] == null)
                    report.Dictionary.Variables.Add("cutwithhsl", null);
                index++;
            }

            report.Dictionary.DataSources.Clear();
            report.Dictionary.Resources.Clear();
            // Grand totals come from the summed group weights. For example, groups of 120 kg and
            // 80 kg give allkg "200". With no groups, allkg is "0".
            report.Dictionary.Variables.Add("allpound", MathUtil.FromKG2LB(allWeight).ToString("f2"));
            report.Dictionary.Variables.Add("allkg", allWeight.ToString());

            return report;
        }
    }
}
