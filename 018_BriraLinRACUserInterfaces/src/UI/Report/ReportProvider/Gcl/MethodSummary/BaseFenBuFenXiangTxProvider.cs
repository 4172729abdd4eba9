/*
 * Loads report source data into data tables that subclasses read: one method-summary table and one
 * table per calculation filler key. Each load fills a new StiReport and then turns its data into a
 * DataTable.
 */
using System.ComponentModel.Composition;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportData.Gcl.MethodSummary;
using BriraLin.RAC.UserInterfaces.UI.Report.Utils;
using Stimulsoft.Report;
using BriraLin.RAC.UserInterfaces.Views.Common;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    public abstract class BaseFenBuFenXiangTxProvider : BaseReportProvider
    {
        [Import]
        private ReportDataService DataService { get; set; }

        protected void FillData(IDbOperator dbOperator)
        {
            {
                StiReport report = new StiReport();
                new EnterPriceMethodTable().Fill(dbOperator, report);
                // The table is only built when none exists yet, so a second call keeps the first
                // result.
                table = table ?? report.CreateDataTable();
            }
            foreach (var kv in calFillers)
            {
                StiReport report = new StiReport();
                kv.Value.Fill(dbOperator, report);
                // Fill still runs for a key that is already present, but only the first table
                // stored under each key is kept.
                if (entryDataTable.ContainsKey(kv.Key))
                {
                    continue;
                }
                var dt = report.CreateDataTable();
                entryDataTable.Add(kv.Key, dt);
            }
        }
    }
}
