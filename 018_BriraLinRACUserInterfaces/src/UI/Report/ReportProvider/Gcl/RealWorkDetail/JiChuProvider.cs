/*
 * Builds the data source for a report that totals real work pay, per drawing item of the current
 * project item and per component placed on it, split into in-loop and out-of-loop pay. Real work
 * detail rows and drawing items are read from the database, and the detail rows are grouped by
 * drawing item. For each placed component, GetRealworkpaySet picks the detail rows that become
 * report lines, and pay is summed by ComponentID. The rows then fill a DataTable, which is
 * registered on the report together with the project name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.Report;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using Stimulsoft.Report;
using BriraLin.RAC.Core.DB;
using System.ComponentModel.Composition;
using System.Data;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.DB.Component;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkDetail
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), Enum.ReportType.RD_JiChu)]//建构实际人工表数据源
    public class JiChuProvider : BaseReportProvider
    {
        public override Enum.ReportType ReportType
        {
            get { return Enum.ReportType.RD_JiChu; }
        }
        public override StiReport GenerateReport(IDbOperator db, bool isTab)
        {
            try
            {
                DataSet dateset = new DataSet();
                // Real work details are loaded with no filter. They are narrowed to the current
                // project item only through the drawing item IDs matched below.
                List<V5_RealWorkDetail> realworkpay = db.GetTable("V5_RealWorkDetail", "ComponentID,RealWorkPay,RealWorkDetailID,DrawingItemID,Calculator,InLoop", null).ToList<V5_RealWorkDetail>();//实际人工
                List<V5_DrawingItem> dis = db.GetTable("V5_DrawingItem", "ComponentID,ProjectItemID,DrawingItemID", "ProjectItemID = '" + GlobalVariable.CurrentProjectItem.ProjectItemID.ToString() + "'").ToList<V5_DrawingItem>();
                // With no drawing items, the report is returned without any data registered or the
                // project name set.
                if (dis == null || dis.Count == 0)
                {
                    return report;
                }
                // Detail rows with a null DrawingItemID are dropped. Keying by drawing item lets
                // each item's details be found with one lookup.
                var realworkpayDic = realworkpay.Where(x => x.DrawingItemID != null).GroupBy(x => x.DrawingItemID).ToDictionary(l3 => l3.Key, l4 => l4.ToList());
                DataTable dataTable = new DataTable();
                dataTable.TableName = TableName.JiChu.ToString();
                dataTable.Columns.Add("Index", typeof(int));
                dataTable.Columns.Add("DrawingItemName", typeof(string));
                dataTable.Columns.Add("ComponentName", typeof(string));
                dataTable.Columns.Add("InLoopPay", typeof(double));
                dataTable.Columns.Add("OutLoopPay", typeof(double));
                dataTable.Columns.Add("TotalPay", typeof(double));
                dataTable.Columns.Add("Note", typeof(string));
                var list = new List<JiChuRow>();
                // The running index starts at 1 and counts across all drawing items, not per item.
                int indexd1 = 1;
                foreach (V5_DrawingItem drawingItem in dis)
                {
                    if (realworkpayDic.ContainsKey(drawingItem.DrawingItemID))
                    {
                        var strucList = GlobalVariable.CurrentModelDb.GetComponents<DrawingItemPlaceComponent>(drawingItem.DrawingItemID);
                        foreach (DrawingItemPlaceComponent comp in strucList)
                        {
                            // Each row that GetRealworkpaySet returns yields one report line, so
                            // two returned rows with the same ComponentID give two lines with the
                            // same totals.
                            var parameterlist = GetRealworkpaySet(realworkpayDic[drawingItem.DrawingItemID], GlobalVariable.CurrentModelDb, GlobalVariable.CurrentModelDb.GetComponent<DrawingItemPlaceComponent>(comp.ComponentID));
                            foreach (V5_RealWorkDetail rrp in parameterlist)
                            {
                                double inloop = 0;
                                double outloop = 0;
                                // Totals cover every detail row of this drawing item that matches
                                // rrp's ComponentID, not only the rows in parameterlist. For
                                // example, pays of 10 in-loop, 5 out-of-loop and 3 in-loop give
                                // InLoopPay 13, OutLoopPay 5 and TotalPay 18.
                                foreach (V5_RealWorkDetail drp in realworkpayDic[drawingItem.DrawingItemID])
                                {
                                    if (drp.ComponentID != rrp.ComponentID)
                                    {
                                        continue;
                                    }
                                    double pay = Convert.ToDouble(drp.RealWorkPay);
                                    // Any InLoop value other than true is counted as out-of-loop
                                    // pay.
                                    if (drp.InLoop == true)
                                    {
                                        inloop += pay;
                                    }
                                    else
                                    {
                                        outloop += pay;
                                    }
                                }
                                list.Add(new JiChuRow
                                {
                                    Index = indexd1++,
                                    DrawingItemName = drawingItem.Name,
                                    ComponentName = comp.Name,
                                    InLoopPay = inloop,
                                    OutLoopPay = outloop,
                                    TotalPay = inloop + outloop,
                                    Note = rrp.Calculator
                                });
                            }
                        }
                    }
                }
                // Index values are unique and ascending, so this ordering keeps the insertion
                // order.
                var list1 = list.OrderBy(x => x.Index).ThenBy(x => x.DrawingItemName);
                foreach (JiChuRow row in list1)
                {
                    dataTable.Rows.Add(row.Index, row.DrawingItemName, row.ComponentName, row.InLoopPay, row.OutLoopPay, row.TotalPay, row.Note);
                }
                dateset.Tables.Add(dataTable);
                // The dataset is registered under "DataJiChu" and holds a single table named after
                // TableName.JiChu.
                report.RegData("DataJiChu", dateset);
                report["$Text_ProjectName"] = GlobalVariable.CurrentProject.ProjectName;
                return report;
            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box, and the report is still returned,
                // possibly without data.
                MessageBox.Show(ex.ToString());
                return report;
            }
        }
    }
}
