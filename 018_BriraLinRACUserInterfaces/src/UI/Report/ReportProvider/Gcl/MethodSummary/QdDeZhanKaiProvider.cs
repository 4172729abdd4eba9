/*
 * Builds a single-table report with one row per cached method item of the current solution whose
 * element id is selected, or for every item when nothing is selected. Each item is computed by a
 * new MethodWorker, turned into display values by the imported CalcMethodInfo, and written into
 * one table shaped by FillSchema. The "qtype" parameter chooses the row's columns. The selection
 * string is also copied, without its commas, into the conditionG and titleG report variables, and
 * the table is registered as Table0.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodSum.Repository;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using Stimulsoft.Report;
using BriraLin.RAC.UserInterfaces.UI.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.Report.Common;
using System.Data;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.QuantityDetail;
using Stimulsoft.Report.Dictionary;
namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    /// <summary>
    /// Every MEF import gets a new instance; the export is tied to MS_QdDeZhanKai, the value
    /// ReportType returns.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), BriraLin.RAC.UserInterfaces.UI.Report.Enum.ReportType.MS_QdDeZhanKai)]
    public class QdDeZhanKaiProvider : BaseReportProvider
    {

        /// <summary>
        /// 报表类型
        /// </summary>
        public override Enum.ReportType ReportType
        {
            get { return Enum.ReportType.MS_QdDeZhanKai; }
        }

        /// <summary>
        /// 获取报表
        /// </summary>
        /// <param name="dbOperator"></param>
        /// <returns></returns>
        public override StiReport GenerateReport(IDbOperator dbOperator, bool hasRunReport)
        {

            // Loading the template first lets each early return hand back the report without data.
            StiReport report = baseReportLogic.GetReport(ReportType, false);
            
            if (!hasRunReport)
            {
                // Both variables are blanked when the report is only loaded and not run, so the
                // template shows no condition or title.
                report["conditionG"] = "";
                report["titleG"] = "";
                return report;
            }
            
            // A failed parameter check returns the template without touching conditionG or titleG.
            if (!ValidateParameter())
            {
                return report;
            }

            #region 全费用、政府定额、取费
            string currentElementId = this.Report["currentElementId"] == null ? "" : this.Report["currentElementId"].ToString();
            {
                report["conditionG"] = "";
                report["titleG"] = "";
            }
            {
                // Both variables receive the selection with its commas removed, so "A,B" becomes
                // "AB". They are set before the cache lookup, so they survive even when no data
                // follows.
                report["conditionG"] = currentElementId.Replace(",", "");
                report["titleG"] = currentElementId.Replace(",", "");
            }
            // A null cache result returns the report with the variables set but no registered
            // data.
            var methodItemModels = GclMethodCache.Instance.getAllMethodModels(solution_row.SOLUTION_ID);
            if (methodItemModels == null)
            {
                return report;
            }

            var gblsx = currentElementId.Split(new char[] { ',' });
            //按构件图层查询
            int index = 0;
            // Every row goes into this one table, so the list always holds exactly one entry.
            DataTable table = new DataTable("Table" + index);
            FillSchema(table);
            List<DataTable> tables = new List<DataTable>();
            tables.Add(table);
            int isSelectedGlobal = 0;
            foreach (var methodItemModel in methodItemModels)
            {
                
                // Items without an element id never appear in the output.
                if (methodItemModel.ElementId == null)
                {
                    continue;
                }

                var isSelected = false;
                // An empty selection selects every item. Otherwise the whole ElementId must equal
                // one of the comma-separated entries, with no prefix match on the part before "(".
                if (gblsx.Length == 0 || string.IsNullOrEmpty(currentElementId))
                {
                    isSelected = true;
                }
                else
                {
                    if (gblsx.Contains(methodItemModel.ElementId))
                    {
                        isSelected = true;
                    }
                }
                if (!isSelected)
                {
                    continue;
                }
                if (isSelectedGlobal == 1)
                {
                    continue;
                }
                var layerValue = methodItemModel.ElementId;
                var itemValue = methodItemModel.ElementId.Split('(')[0];
                var gclItemName = methodItemModel.GclItemName;
                
                var levelZero = methodItemModel.LevelCount;
                var gclItemCode = methodItemModel.GclItemCode;
                var xuhaoTemp = methodItemModel.XuHao.Split('.');
                var xuhaoCount = xuhaoTemp.Length;
                // The last dot-separated part of XuHao is parsed and incremented, so "2.7" gives
                // 8; a part that is not an integer makes Convert.ToInt32 throw.
                var xuhao = Convert.ToInt32(xuhaoTemp[xuhaoCount - 1]) + 1;
                var methodWorker = new MethodWorker(dbOperator);
                // The element id itself is passed as the layer value, and the same worker is read
                // right after for its ParamInfos.
                CalcResult calcResult = methodWorker.GetMethodItemResult(layerValue, methodItemModel);
                
                // CalcMethodInfo turns the raw result and the current solution row into the values
                // written to the row.
                var value = this.CalcMethodInfo.info(calcResult, solution_row);
                // qtype is re-read for each item but yields the same value every time; it defaults
                // to "1".
                var qtype = this.Report["qtype"] == null ? "1" : this.Report["qtype"].ToString();
                String summaryOrLayer = "";
                // The title comes from the worker's parameter flags. A "#r" flag anywhere wins and
                // stops the scan, and a "#z" flag sets the other title only while none is set yet.
                // With neither flag SCHEMA is an empty string, and flags "#z" then "#r" still give
                // the "#r" title.
                foreach (var param in methodWorker.ParamInfos)
                { 
                    if (param.Flag.Equals("#r"))
                    { 
                      summaryOrLayer = "对图层查询" ;
                      break;
                    }

                    if (param.Flag.Equals("#z") && summaryOrLayer.Length==0)
                    {
                       summaryOrLayer = "工程量汇总表";
                    }
                } 

            
                if (qtype.Equals("1"))
                {
                    #region 全费用
                   
                    DataRow row = table.NewRow();
                    row["SCHEMA"] = summaryOrLayer;
                    row["COLUMN0"] = gclItemCode;
                    row["COLUMN1"] = gclItemName;
                    row["COLUMN2"] = "";
                    // COLUMN2 is blank and COLUMN3-4 hold QF's BL and value. From COLUMN5 each
                    // cost kind takes four columns as BL, value, COEF, HJ, in the order RGF, JXF,
                    // ZCF, CLF, GLF, YS, RGJ, BGJ, SJ, QDF, JS, DZCX, ending at COLUMN52. Values
                    // are written as returned, without ConvertTo.
                    row["COLUMN3"] = value.ValueQFBL;
                    row["COLUMN4"] = value.ValueQF;
                    row["COLUMN5"] = value.ValueRGFBL;
                    row["COLUMN6"] = value.ValueRGF;
                    row["COLUMN7"] = value.ValueRGFCOEF;
                    row["COLUMN8"] = value.ValueRGFHJ;
                    row["COLUMN9"] = value.ValueJXFBL;
                    row["COLUMN10"] = value.ValueJXF;
                    row["COLUMN11"] = value.ValueJXFCOEF;
                    row["COLUMN12"] = value.ValueJXFHJ;
                    row["COLUMN13"] = value.ValueZCFBL;
                    row["COLUMN14"] = value.ValueZCF;
                    row["COLUMN15"] = value.ValueZCFCOEF;
                    row["COLUMN16"] = value.ValueZCFHJ;
                    row["COLUMN17"] = value.ValueCLFBL;
                    row["COLUMN18"] = value.ValueCLF;
                    row["COLUMN19"] = value.ValueCLFCOEF;
                    row["COLUMN20"] = value.ValueCLFHJ;
                    row["COLUMN21"] = value.ValueGLFBL;
                    row["COLUMN22"] = value.ValueGLF;
                    row["COLUMN23"] = value.ValueGLFCOEF;
                    row["COLUMN24"] = value.ValueGLFHJ;
                    row["COLUMN25"] = value.ValueYSBL;
                    row["COLUMN26"] = value.ValueYS;
                    row["COLUMN27"] = value.ValueYSCOEF;
                    row["COLUMN28"] = value.ValueYSHJ;
                    row["COLUMN29"] = value.ValueRGJBL;
                    row["COLUMN30"] = value.ValueRGJ;
                    row["COLUMN31"] = value.ValueRGJCOEF;
                    row["COLUMN32"] = value.ValueRGJHJ;
                    row["COLUMN33"] = value.ValueBGJBL;
                    row["COLUMN34"] = value.ValueBGJ;
                    row["COLUMN35"] = value.ValueBGJCOEF;
                    row["COLUMN36"] = value.ValueBGJHJ;
                    row["COLUMN37"] = value.ValueSJBL;
                    row["COLUMN38"] = value.ValueSJ;
                    row["COLUMN39"] = value.ValueSJCOEF;
                    row["COLUMN40"] = value.ValueSJHJ;
                    row["COLUMN41"] = value.ValueQDFBL;
                    row["COLUMN42"] = value.ValueQDF;
                    row["COLUMN43"] = value.ValueQDFCOEF;
                    row["COLUMN44"] = value.ValueQDFHJ;
                    row["COLUMN45"] = value.ValueJSBL;
                    row["COLUMN46"] = value.ValueJS;
                    row["COLUMN47"] = value.ValueJSCOEF;
                    row["COLUMN48"] = value.ValueJSHJ;
                    row["COLUMN49"] = value.ValueDZCXBL;
                    row["COLUMN50"] = value.ValueDZCX;
                    row["COLUMN51"] = value.ValueDZCXCOEF;
                    row["COLUMN52"] = value.ValueDZCXHJ;
                   

                    table.Rows.Add(row);


                    #endregion
                }
                else if (qtype.Equals("2"))
                {
                    #region 定额 主输出项 人工费 材料费 机械费 RGF CLF JXF 单位 
                    DataRow row = table.NewRow();
                    row["SCHEMA"] = summaryOrLayer;
                    row["COLUMN0"] = gclItemCode;
                    row["COLUMN1"] = gclItemName;
                    // This branch fills only the code and name; COLUMN2-52 are set to empty
                    // strings.
                    row["COLUMN2"] = "";
                    row["COLUMN3"] = "";
                    row["COLUMN4"] = "";
                    row["COLUMN5"] = "";
                    row["COLUMN6"] = "";
                    row["COLUMN7"] = "";
                    row["COLUMN8"] = "";
                    row["COLUMN9"] = "";
                    row["COLUMN10"] = "";
                    row["COLUMN11"] = "";
                    row["COLUMN12"] = "";
                    row["COLUMN13"] = "";
                    row["COLUMN14"] = "";
                    row["COLUMN15"] = "";
                    row["COLUMN16"] = "";
                    row["COLUMN17"] = "";
                    row["COLUMN18"] = "";
                    row["COLUMN19"] = "";
                    row["COLUMN20"] = "";
                    row["COLUMN21"] = "";
                    row["COLUMN22"] = "";
                    row["COLUMN23"] = "";
                    row["COLUMN24"] = "";
                    row["COLUMN25"] = "";
                    row["COLUMN26"] = "";
                    row["COLUMN27"] = "";
                    row["COLUMN28"] = "";
                    row["COLUMN29"] = "";
                    row["COLUMN30"] = "";
                    row["COLUMN31"] = "";
                    row["COLUMN32"] = "";
                    row["COLUMN33"] = "";
                    row["COLUMN34"] = "";
                    row["COLUMN35"] = "";
                    row["COLUMN36"] = "";
                    row["COLUMN37"] = "";
                    row["COLUMN38"] = "";
                    row["COLUMN39"] = "";
                    row["COLUMN40"] = "";
                    row["COLUMN41"] = "";
                    row["COLUMN42"] = "";
                    row["COLUMN43"] = "";
                    row["COLUMN44"] = "";
                    row["COLUMN45"] = "";
                    row["COLUMN46"] = "";
                    row["COLUMN47"] = "";
                    row["COLUMN48"] = "";
                    row["COLUMN49"] = "";
                    row["COLUMN50"] = "";
                    row["COLUMN51"] = "";
                    row["COLUMN52"] = "";


                    table.Rows.Add(row);
                    #endregion
                }
                else if (qtype.Equals("3"))
                {
                    #region 取费 RGJ BGJ SJ QDF DZCX JS
                    DataRow row = table.NewRow();
                    row["SCHEMA"] = summaryOrLayer;
                    row["COLUMN0"] = gclItemCode;
                    row["COLUMN1"] = gclItemName;
                    // COLUMN2-36 are blank. From COLUMN37, six fee kinds take four columns each in
                    // the order RGJ, BGJ, SJ, QDF, DZCX, JS, ending at COLUMN60, so the schema
                    // must define columns up to COLUMN60 or the row indexer throws.
                    row["COLUMN2"] = "";
                    row["COLUMN3"] = "";
                    row["COLUMN4"] = "";
                    row["COLUMN5"] = "";
                    row["COLUMN6"] = "";
                    row["COLUMN7"] = "";
                    row["COLUMN8"] = "";
                    row["COLUMN9"] = "";
                    row["COLUMN10"] = "";
                    row["COLUMN11"] = "";
                    row["COLUMN12"] = "";
                    row["COLUMN13"] = "";
                    row["COLUMN14"] = "";
                    row["COLUMN15"] = "";
                    row["COLUMN16"] = "";
                    row["COLUMN17"] = "";
                    row["COLUMN18"] = "";
                    row["COLUMN19"] = "";
                    row["COLUMN20"] = "";
                    row["COLUMN21"] = "";
                    row["COLUMN22"] = "";
                    row["COLUMN23"] = "";
                    row["COLUMN24"] = "";
                    row["COLUMN25"] = "";
                    row["COLUMN26"] = "";
                    row["COLUMN27"] = "";
                    row["COLUMN28"] = "";
                    row["COLUMN29"] = "";
                    row["COLUMN30"] = "";
                    row["COLUMN31"] = "";
                    row["COLUMN32"] = "";
                    row["COLUMN33"] = "";
                    row["COLUMN34"] = "";
                    row["COLUMN35"] = "";
                    row["COLUMN36"] = "";
                    // In each group the first column is BL and the third is COEF, while both the
                    // second and the fourth hold the HJ total.
                    row["COLUMN37"] = value.ValueRGJBL;
                    row["COLUMN38"] = value.ValueRGJHJ;
                    row["COLUMN39"] = value.ValueRGJCOEF;
                    row["COLUMN40"] = value.ValueRGJHJ;
                    row["COLUMN41"] = value.ValueBGJBL;
                    row["COLUMN42"] = value.ValueBGJHJ;
                    row["COLUMN43"] = value.ValueBGJCOEF;
                    row["COLUMN44"] = value.ValueBGJHJ;
                    row["COLUMN45"] = value.ValueSJBL;
                    row["COLUMN46"] = value.ValueSJHJ;
                    row["COLUMN47"] = value.ValueSJCOEF;
                    row["COLUMN48"] = value.ValueSJHJ;
                    row["COLUMN49"] = value.ValueQDFBL;
                    row["COLUMN50"] = value.ValueQDFHJ;
                    row["COLUMN51"] = value.ValueQDFCOEF;
                    row["COLUMN52"] = value.ValueQDFHJ;
                    row["COLUMN53"] = value.ValueDZCXBL;
                    row["COLUMN54"] = value.ValueDZCXHJ;
                    row["COLUMN55"] = value.ValueDZCXCOEF;
                    row["COLUMN56"] = value.ValueDZCXHJ;
                    row["COLUMN57"] = value.ValueJSBL;
                    row["COLUMN58"] = value.ValueJSHJ;
                    row["COLUMN59"] = value.ValueJSCOEF;
                    row["COLUMN60"] = value.ValueJSHJ;

                    table.Rows.Add(row);
                    #endregion
                }
                if (isSelectedGlobal == 0)
                {
                    ++index;
                }
            }
            // Registration names the table by its list position, giving Table0 for the single
            // table.
            for (int i = 0; i < tables.Count; ++i)
            {
                tables[i].TableName = String.Format("Table" + i);
                report.RegData(tables[i]);
            }
            // With the one table the page height parameter is 200 - 0.84 = 199.16.
            report["pageHeight"] = 200 - tables.Count * 0.84;
            return report;
            #endregion
        }

        /// <summary>
        /// 初始报表
        /// </summary>
        public QdDeZhanKaiProvider()
        {
        }
        /// <summary>
        /// Filled by MEF composition; GenerateReport calls it once for each selected item.
        /// </summary>
        [Import]
        private BriraLin.RAC.UserInterfaces.UI.GclOutService.ICalcMethodInfo CalcMethodInfo { get; set; }
    }
}
