/*
 * Builds a Stimulsoft report whose data source depends on the "qtype" report parameter. A value of
 * "1" merges method items into layer data rows. A value of "2" takes two tables from Document. Any
 * other value sums cost column triples into a scratch row, removes triples whose totals are zero
 * and keeps only the first data row. Inputs come from the Report parameters, the project tree
 * selection and the per-project number settings in the database. The columns are then renamed to a
 * fixed scheme and the tables are registered with the report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodSum.Repository;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using Stimulsoft.Report;
using BriraLin.RAC.GclEntity;
using BriraLin.RAC.UserInterfaces.UI.Report.Common;
using System.Data;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.QuantityDetail;
using BriraLin.RAC.UserInterfaces.UI.ViewModels;
using Stimulsoft.Report.Dictionary;
namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    /// <summary>
    /// NonShared creation gives every MEF import a new instance; ReportExport ties the export to
    /// MS_DeHanCs, the same value ReportType returns.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), BriraLin.RAC.UserInterfaces.UI.Report.Enum.ReportType.MS_DeHanCs)]
    public class DeHanCsProvider : BaseReportProvider  //计价文件组价表
    {

        /// <summary>
        /// 报表类型
        /// </summary>
        public override Enum.ReportType ReportType
        {
            get { return Enum.ReportType.MS_DeHanCs; }
        }

        /// <summary>
        /// 获取报表
        /// </summary>
        /// <param name="dbOperator"></param>
        /// <returns></returns>
        public override StiReport GenerateReport(IDbOperator dbOperator, bool hasRunReport)
        {

            // The template is loaded before any check, so every early return below still hands
            // back a report, just with no registered data.
            StiReport report = baseReportLogic.GetReport(ReportType, false);

            // When the report is not being run, only the empty template is returned and no
            // database or Document reads happen.
            if (!hasRunReport)
            {
                return report;
            }

            if (!ValidateParameter())
            {
                return report;
            }

            #region 计价文件组价表

            string currentElementId = this.Report["currentElementId"] == null ? "" : this.Report["currentElementId"].ToString();
            // funcName starts as a fixed formatting function name and is replaced below only when
            // both precision settings exist for the project.
            string funcName = "BriraLin.RAC.GclOutService.CustomDisplay.KeepPrecisionTwo";
            string bl = this.Report["bl"] == null ? "" : this.Report["bl"].ToString();
            // A missing qtype falls back to "1", and a missing screenOnlyVisible falls back to
            // "-1".
            string qtype = this.Report["qtype"] == null ? "1" : this.Report["qtype"].ToString();

            var screenOnlyVisible = this.Report["screenOnlyVisible"] == null ? "-1" : this.Report["screenOnlyVisible"].ToString();
            // A project must be selected in the tree; without one the user gets a tip and the
            // template is returned unfilled.
            string pId = ProjTree.SelectedValue as string;
            if (string.IsNullOrEmpty(pId))
            {
                RuleTwins.TipInformation.Default(UINameConst.LabelSelectProject);
                return report;
            }

            GclPProject project = dbOperator.Select<GclPProject>().Where(proj => proj.PROJECT_ID == pId).Query().FirstOrDefault();
            if (project == null)
            {
                return report;
            }

            // Both settings are looked up for the selected project only; if either row is missing,
            // funcName keeps its default.
            AdminGlobalParam paramFloat = dbOperator.Select<AdminGlobalParam>().Where(param => param.PARAM_NO == UINameConst.FloatNumberDecimalDigit && param.PROJECT_ID == pId).Query().FirstOrDefault();
            AdminGlobalParam paramRound = dbOperator.Select<AdminGlobalParam>().Where(param => param.PARAM_NO == UINameConst.NumberIsBankRounding && param.PROJECT_ID == pId).Query().FirstOrDefault();
            if (paramFloat != null && paramRound != null)
            {
                // The rounding flag is true only when the stored value equals the literal "是"; any
                // other text gives false.
                funcName = numberFormatHelper.GetFormatFuncName(paramFloat.PARAM_VALUE, (paramRound.PARAM_VALUE == "是"));
            }

            // Writing the value back stores the "-1" default into the report when the parameter
            // was absent.
            this.Report["screenOnlyVisible"] = screenOnlyVisible;
            DataTable qDTable = null;
            DataTable jfwjTable = null;
            #region 全费用
            if (qtype.Equals("1"))
            {
                var layerRepossitory = new RennoRex.Briralin.Debug.InRevit.RevitGclLayerRepository(Document);
                
                List<AdminUnitHistory> adminUnitHistorys = new List<AdminUnitHistory>();
                var layers = layerRepossitory.GetGclType();
                // The filter enum value is passed to GetMergeMethodItems as its integer index.
                int layerMergeIndex = (int)RennoRex.Briralin.Debug.InRevit.DocumentExtentionForGCL.FilterType.QuanFeiYong;
                var layerMethodTempInfoModels = MergeMethodWork.GetMergeMethodItems(layerMergeIndex, dbOperator, 0, false);
                List<TZBDetailRpt> retAllList = new List<TZBDetailRpt>();
                IList<DataRow> layerDatarows =new List<DataRow>();
                // MergeMethodItems hands its rows back through the out parameter;
                // adminUnitHistorys and retAllList go in empty.
                MergeMethodWork.MergeMethodItems(0, layerMethodTempInfoModels, dbOperator, adminUnitHistorys, layers, retAllList, out layerDatarows);
                // With no merged rows the report is returned without a data source, which also
                // keeps CopyToDataTable from being called on an empty sequence, where it throws.
                if (layerDatarows == null || layerDatarows.Count == 0)
                {
                    return report;
                }
                qDTable = layerDatarows.CopyToDataTable();
            }
            #endregion
            
            #region 政府定额
            else if (qtype.Equals("2"))
            {
                qDTable = Document.GetZQTable();
                jfwjTable = Document.GetADZQTable();
                ReLabelTable(qDTable);
            }
            #endregion

            #region 取费
            else
            {
                qDTable = Document.GetZQTable();
                jfwjTable = Document.GetADZQTable();
                // Rates come from CalcMethodInfo for the bl parameter and the current solution;
                // rate k applies to the column triple whose middle column is 4 + 3*(k-2).
                var pinfos = this.CalcMethodInfo.BjqfInfos(bl, solution_row);
                var row = pinfos.Select(p => ValueConverter.FromRate(p.BL)).ToArray();
                // The scratch row takes the table's schema but is never added to it; it only
                // accumulates totals, each cell starting at zero.
                var newRow = qDTable.NewRow();
                List<double> rowSums = new List<double>();
                for (int i = 0; i < qDTable.Columns.Count; ++i)
                {
                    newRow[i] = ValueConverter.FromNumber(0);
                    rowSums.Add(0);
                }
                List<DataRow> groupRows = new List<DataRow>();
                groupRows.Add(newRow);
                foreach (DataRow dataRow in qDTable.Rows)
                {
                    // Columns are walked in triples: i = 4, 7, 10 ... is the middle column and the
                    // triple is i-1..i+1, so the first triple is columns 3, 4 and 5. A triple is
                    // accumulated only when its middle cell is non-empty.
                    for (int i = 4; i < dataRow.ItemArray.Length; i = i + 3)
                    {
                        if (!string.IsNullOrEmpty(dataRow.ItemArray[i].ToString()))
                        {
                            // Each cell is combined by invoking funcName with the running total,
                            // the row's value, the triple's rate and "2"; for i = 7 the rate index
                            // is (7-4)/3+2 = 3, and an index past the end of the rates gives zero.
                            groupRows[0][i - 1] = funcName.DynamicInvoke(groupRows[0][i - 1], dataRow[i - 1], ((i - 4) / 3 + 2 >= 0 && row.Count() > (i - 4) / 3 + 2) ? row[(i - 4) / 3 + 2] : ValueConverter.FromNumber(0), "2");
                            groupRows[0][i] = funcName.DynamicInvoke(groupRows[0][i], dataRow[i], ((i - 4) / 3 + 2 >= 0 && row.Count() > (i - 4) / 3 + 2) ? row[(i - 4) / 3 + 2] : ValueConverter.FromNumber(0), "2");
                            groupRows[0][i + 1] = funcName.DynamicInvoke(groupRows[0][i + 1], dataRow[i + 1], ((i - 4) / 3 + 2 >= 0 && row.Count() > (i - 4) / 3 + 2) ? row[(i - 4) / 3 + 2] : ValueConverter.FromNumber(0), "2");
                        }


                    }
                }
                for (int i = 0; i < qDTable.Columns.Count; ++i)
                {
                    // The accumulated cells are turned into numbers so the loop below can test
                    // each triple's middle total against zero.
                    rowSums[i] = numberFormatHelper.GetDecimalValueFromStr(groupRows[0][i]);
                }
                int column = 0;
                // column is incremented before use, so the checked values are 7, 10, 13 ... up to
                // the column count, which is re-read on each pass because columns get removed.
                while (column < qDTable.Columns.Count + 1)
                {
                    ++column;
                    if (column < 4)
                    {
                        continue;
                    }
                    if ((column - 4) % 3 == 0 && column > 4)
                    {
                        // A triple can be removed only when fewer than (column-4)/3 rates exist or
                        // the tree item's type contains none of the listed names. Because each
                        // listed name contains "Project", the second test holds exactly when the
                        // type lacks "Project".
                        if (row.Count() < (column - 4) / 3 ||
                            (!ProjTree.SelectedItem.TreeType.Contains("ExtendProject") &&
                            !ProjTree.SelectedItem.TreeType.Contains("GYProject") &&
                            !ProjTree.SelectedItem.TreeType.Contains("Project") &&
                            !ProjTree.SelectedItem.TreeType.Contains("SinlgeProject") &&
                            !ProjTree.SelectedItem.TreeType.Contains("CommonProject")))
                        {
                            // The triple checked at column c spans columns c-4..c-2, with its
                            // total at c-3; for c = 7 that is columns 3..5, tested on rowSums[4].
                            if (rowSums[column - 3] == 0)
                            {

                                // Removing at the same index three times deletes the whole triple,
                                // since each removal shifts later columns left. rowSums is trimmed
                                // the same way to stay aligned, and column steps back so the
                                // triple that moved into place is checked next.
                                qDTable.Columns.RemoveAt(column - 4);
                                qDTable.Columns.RemoveAt(column - 4);
                                qDTable.Columns.RemoveAt(column - 4);
                                rowSums.RemoveRange(column - 4, 3);
                                --column;
                            }
                        }
                    }
                }
                // Removing index 1 and stepping back deletes every row after the first, so qDTable
                // ends with only its original row 0; the scratch totals row is not among them.
                for (int dataRowIndex = 1; dataRowIndex < qDTable.Rows.Count; ++dataRowIndex) //jump the first sum row
                {
                    qDTable.Rows.RemoveAt(dataRowIndex);
                    dataRowIndex--;
                }
                #endregion
            }
            #region dynacImpl 1.0
            // The table needs at least four columns; those get fixed names, and each further
            // column becomes S0, S1 ... in order, so a 10-column table ends with S0..S5.
            qDTable.Columns[0].ColumnName = "Code1";
            qDTable.Columns[1].ColumnName = "Code2";
            qDTable.Columns[2].ColumnName = "Column1";
            qDTable.Columns[3].ColumnName = "Column2";
            for (int i = 0; i < qDTable.Columns.Count - 4; ++i)
            {
                qDTable.Columns[i + 4].ColumnName = "S" + i;
            }
            // Only qtype "2" registers the second table, and it goes in before qDTable; the other
            // branch fetches jfwjTable but does not register it.
            if (qtype.Equals("2"))
            {
                for (int i = 0; i < jfwjTable.Columns.Count - 4; ++i)
                {
                    jfwjTable.Columns[i + 4].ColumnName = "S" + i;
                }
                jfwjTable.Columns[0].ColumnName = "Code1";
                jfwjTable.Columns[1].ColumnName = "Code2";
                jfwjTable.Columns[2].ColumnName = "Column1";
                jfwjTable.Columns[3].ColumnName = "Column2";
                report.RegData(jfwjTable);
            }


            report.RegData(qDTable);

            return report;
            #endregion
            #endregion

        }

        /// <summary>
        /// 初始报表
        /// </summary>
        public DeHanCsProvider()
        {
        }

        /// <summary>
        /// Filled by MEF composition; only the branch for qtype values other than "1" and "2" reads
        /// it.
        /// </summary>
        [Import]
        private RAC.UserInterfaces.UI.GclOutService.ICalcMethodInfo CalcMethodInfo { get; set; }
    }
}
