/*
 * Builds one Stimulsoft report for the MD_QdDe report type from method items whose ItemType is 1.
 * It groups them by project name joined with team number, and hands each filtered group to
 * BuildChildDatasources on the same report object. Two helper overloads read a test count from the
 * text after the first '*' in an item's TestValue.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.Loader.Components.JsonModules;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodDetail
{
    /// <summary>
    /// 项目 队伍 测点(控件)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), ReportType.MD_QdDe)]
    public class QdDeProvider : BaseReportProvider
    {
        public override ReportType ReportType { get; } = ReportType.MD_QdDe;

        public override StiReport GenerateReport(IDbOperator dbOperator, bool isTender = false)
        {
            var methodItemService = new MethodItemService();
            var sjItems = methodItemService.GetListAll(p => p.ItemType == 1);//试件队伍

            // The key is a plain string concatenation of ProjName and TeamNum, and each resulting
            // group is passed on separately.
            var qdItems = sjItems.GroupBy(p =>
            {
                return p.ProjName + p.TeamNum;
            });

            // A single report instance is shared by every group's call below.
            var rpt = new StiReport();

            foreach (var items in qdItems)
            {
                //ControlName 为"地下连续墙"的记录不进入报表
                var itemsResult = items.Where(p => p.ControlName != "地下连续墙").ToList();
                BuildChildDatasources(dbOperator, rpt, "子报表", itemsResult,isTender);
            }
            return rpt;
        }

        /// <summary>
        /// Returns 0 for a null, empty or whitespace TestValue, when there is no '*', or when the
        /// text after it fails to parse; for example "5*3" gives 3 and "5*" gives 0.
        /// </summary>
        int GetTestCount(aa.kf item)
        {
            int count = 0;
            string testValue = item.TestValue;
            if (String.IsNullOrEmpty(testValue) || String.IsNullOrEmpty(testValue.Trim()))
                return count;
            int index = testValue.IndexOf('*');
            if (index >= 0)
            {
                string countText = testValue.Substring(index + 1);
                // On failure TryParse sets count to 0, so bad text yields 0 instead of throwing.
                int.TryParse(countText, out count);
            }
            return count;
        }

        /// <summary>
        /// Same parsing as the other overload, applied to this item type's TestValue.
        /// </summary>
        int GetTestCount(z.ke item)
        {
            int count = 0;
            string testValue = item.TestValue;
            if (String.IsNullOrEmpty(testValue) || String.IsNullOrEmpty(testValue.Trim()))
                return count;
            int index = testValue.IndexOf('*');
            if (index >= 0)
            {
                string countText = testValue.Substring(index + 1);
                int.TryParse(countText, out count);
            }
            return count;
        }
    }
}
