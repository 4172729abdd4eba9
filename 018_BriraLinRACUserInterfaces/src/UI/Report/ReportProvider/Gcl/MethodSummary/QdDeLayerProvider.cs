/*
 * Builds a per-layer report from the document's layer values, plus a "无" entry when nothing is
 * selected. For each layer it gathers the current solution's cached method items that belong to
 * that layer. It computes each item with a MethodWorker and writes one row per item into a
 * DataTable shaped by FillSchema, with "qtype" choosing which computed values fill the row. A
 * layer table joins the output list only when it gets its first row, and with no such table a
 * titled placeholder is used. All tables are renamed Table0, Table1 ... and registered, and the
 * page height shrinks slightly per table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using Stimulsoft.Report;
using BriraLin.RAC.UserInterfaces.UI.Report.Common;
using System.Data;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.QuantityDetail;
using Stimulsoft.Report.Dictionary;
namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    /// <summary>
    /// Every MEF import gets a new instance; the export is tied to MS_QdDeLayer, the value
    /// ReportType returns.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), BriraLin.RAC.UserInterfaces.UI.Report.Enum.ReportType.MS_QdDeLayer)]
    public class QdDeLayerProvider : BaseReportProvider
    {

        /// <summary>
        /// 报表类型
        /// </summary>
        public override Enum.ReportType ReportType
        {
            get { return Enum.ReportType.MS_QdDeLayer; }
        }

        /// <summary>
        /// 获取报表
        /// </summary>
        /// <param name="dbOperator"></param>
        /// <returns></returns>
        public override StiReport GenerateReport(IDbOperator dbOperator, bool hasRunReport)
        {

            // Loading the template first lets each early return hand back the report without data.
            StiReport report = baseReportLogic.GetReport(ReportType,false);

            if (!hasRunReport)
            {
                return report;
            }

            if (!ValidateParameter())
            {
                return report;
            }

            #region 全费用、政府定额、取费文件
            // currentElementId is a comma-separated list of layer values; "A,B" splits into "A"
            // and "B", and an empty string means no selection.
            string currentElementId = this.Report["currentElementId"] == null ? "" : this.Report["currentElementId"].ToString();
            var gblsx = currentElementId.Split(new char[] { ',' });
            string bl = this.Report["bl"] == null ? "" : this.Report["bl"].ToString();
            // qtype defaults to "1" when the parameter is absent.
            string qtype = this.Report["qtype"] == null ? "1" : this.Report["qtype"].ToString();

            int index = 1;
            List<DataTable> tables = new List<DataTable>();
            var layerRepossitory = new RennoRex.Briralin.Debug.InRevit.RevitGclLayerRepository(Document);
            // All layers of the document are read once, and their values drive the outer loop in
            // repository order.
            List<GclLayer> AllGclLayers = layerRepossitory.AllGclLayers();

            var list = GclMethodCache.Instance.getDatas(solution_row.SOLUTION_ID);

            list = list.Where(itemModel => itemModel.ElementId != null);
            var layerSort = AllGclLayers.OrderBy<GclLayer, int>(layerItem =>
            {
                var item = list.Where(itemModel => (itemModel.ElementId == layerItem.LAYERVALUE));
                if (item != null && item.Count() > 0)
                {
                    var element = item.ElementAt(0);
                    if (element != null)
                    {
                        return int.Parse(element.XuHao);

                    }
                }
                return 0;
            });
            List<string> layerValues = new List<string>();
            foreach (var layer in AllGclLayers)
            {
                layerValues.Add(layer.LAYERVALUE);
            }
            // With no selection an extra "无" entry is appended; the inner loop treats items
            // against it with its own matching rules.
            if (string.IsNullOrEmpty(currentElementId))
            {
                layerValues.Add("无");
            }
            int isSelectedGlobal = 0;
            foreach (var v in layerValues)
            {
                // The name built from index is only provisional, because tables are renamed
                // sequentially before registration.
                DataTable table = new DataTable("Table" + index);
                // With a selection, a layer is kept only when its full layer value equals one of
                // the comma-separated entries exactly. With no selection, every layer and the "无"
                // entry are processed.
                if (!gblsx.Contains(v) && !string.IsNullOrEmpty(currentElementId))
                {
                    continue;
                }
                FillSchema(table);
                string layerValue = v;
                // The display name is the text between the first "(" and the next ")", so "X(Y)"
                // gives "Y". "X(Y" also gives "Y", and a value without "(" is used whole.
                string layerName = v.Contains("(") ? v.Split('(')[1].Split(')')[0] : v;
                // The full cached list for the solution is fetched again for every layer; a null
                // list skips the layer, so its table is never collected.
                var methodItemModels = GclMethodCache.Instance.getAllMethodModels(solution_row.SOLUTION_ID);
                if (methodItemModels == null)
                {
                    continue;
                }
                foreach (var methodItemModel in methodItemModels)
                {

                    if (methodItemModel.ElementId == null)
                    {
                        continue;
                    }

                    if (isSelectedGlobal == 1)
                    {
                        continue;
                    }

                    // For the "无" entry, items whose element id is empty are skipped.
                    if (layerValue == "无" && string.IsNullOrEmpty(methodItemModel.ElementId))
                    {
                        continue;
                    }
                    var itemValue = methodItemModel.ElementId.Split('(')[0];
                    var gclItemName = methodItemModel.GclItemName;
                    // An item belongs to a layer when the parts before the first "(" are equal, so
                    // layer "L1(a)" and element "L1(b)" both give "L1". The "无" entry accepts
                    // every remaining item, and so does any layer when the tree's selected value
                    // is an empty string.
                    if (!layerValue.Split(new char[] { '(' })[0].Equals(itemValue) && layerValue != "无" && !string.IsNullOrEmpty(ProjTree.SelectedValue.ToString()))
                    {
                        continue;
                    }
                    var levelZero = methodItemModel.LevelCount;
                    var gclItemCode = methodItemModel.GclItemCode;
                    var xuhaoTemp = methodItemModel.XuHao.Split('.');
                    var xuhaoCount = xuhaoTemp.Length;
                    // The last dot-separated part of XuHao is parsed and incremented, so "3.12"
                    // gives 13; a part that is not an integer makes Convert.ToInt32 throw, which
                    // ends the report generation.
                    var xuhao = Convert.ToInt32(xuhaoTemp[xuhaoCount - 1]) + 1;
                    // A new worker is made for each item, and its result for this layer value
                    // supplies every number written below.
                    var methodWorker = new MethodWorker(dbOperator);
                    CalcResult calcResult = methodWorker.GetMethodItemResult(layerValue, methodItemModel);

                    var summaryOrLayer = "分图层汇总费用计算顺序表";

                    // qtype values "1", "2" and "3" each add one row. Any other value adds no row,
                    // so no table is collected and the placeholder path after the loop runs.
                    if (qtype.Equals("1"))
                    {
                        #region 全费用

                        DataRow row = table.NewRow();
                        row["SCHEMA"] = summaryOrLayer;
                        if (string.IsNullOrEmpty(layerValue))
                        {
                            // COLUMN0 is empty only for an empty layer value; otherwise it holds
                            // the fixed label followed by the display name.
                            row["COLUMN0"] = "";

                        }
                        else
                        {
                            row["COLUMN0"] = "组件图层 : " + layerName;
                        }
                        row["COLUMN1"] = gclItemCode;
                        // Every value goes through ConvertTo with GclZfType. COLUMN2-3 hold QF and
                        // its BL. From COLUMN4 each cost kind takes four columns as value, BL,
                        // COEF, HJ, in the order RGF, CLF, JXF, ZCF, GLF, YS, RGJ, BGJ, SJ, QDF,
                        // JS, DZCX, ending at COLUMN51.
                        row["COLUMN2"] = numberFormatHelper.ConvertTo(calcResult.ValueQF, UINameConst.GclZfType);
                        row["COLUMN3"] = numberFormatHelper.ConvertTo(calcResult.ValueQFBL, UINameConst.GclZfType);
                        row["COLUMN4"] = numberFormatHelper.ConvertTo(calcResult.ValueRGF, UINameConst.GclZfType);
                        row["COLUMN5"] = numberFormatHelper.ConvertTo(calcResult.ValueRGFBL, UINameConst.GclZfType);
                        row["COLUMN6"] = numberFormatHelper.ConvertTo(calcResult.ValueRGFCOEF, UINameConst.GclZfType);
                        row["COLUMN7"] = numberFormatHelper.ConvertTo(calcResult.ValueRGFHJ, UINameConst.GclZfType);
                        row["COLUMN8"] = numberFormatHelper.ConvertTo(calcResult.ValueCLF, UINameConst.GclZfType);
                        row["COLUMN9"] = numberFormatHelper.ConvertTo(calcResult.ValueCLFBL, UINameConst.GclZfType);
                        row["COLUMN10"] = numberFormatHelper.ConvertTo(calcResult.ValueCLFCOEF, UINameConst.GclZfType);
                        row["COLUMN11"] = numberFormatHelper.ConvertTo(calcResult.ValueCLFHJ, UINameConst.GclZfType);
                        row["COLUMN12"] = numberFormatHelper.ConvertTo(calcResult.ValueJXF, UINameConst.GclZfType);
                        row["COLUMN13"] = numberFormatHelper.ConvertTo(calcResult.ValueJXFBL, UINameConst.GclZfType);
                        row["COLUMN14"] = numberFormatHelper.ConvertTo(calcResult.ValueJXFCOEF, UINameConst.GclZfType);
                        row["COLUMN15"] = numberFormatHelper.ConvertTo(calcResult.ValueJXFHJ, UINameConst.GclZfType);
                        row["COLUMN16"] = numberFormatHelper.ConvertTo(calcResult.ValueZCF, UINameConst.GclZfType);
                        row["COLUMN17"] = numberFormatHelper.ConvertTo(calcResult.ValueZCFBL, UINameConst.GclZfType);
                        row["COLUMN18"] = numberFormatHelper.ConvertTo(calcResult.ValueZCFCOEF, UINameConst.GclZfType);
                        row["COLUMN19"] = numberFormatHelper.ConvertTo(calcResult.ValueZCFHJ, UINameConst.GclZfType);
                        row["COLUMN20"] = numberFormatHelper.ConvertTo(calcResult.ValueGLF, UINameConst.GclZfType);
                        row["COLUMN21"] = numberFormatHelper.ConvertTo(calcResult.ValueGLFBL, UINameConst.GclZfType);
                        row["COLUMN22"] = numberFormatHelper.ConvertTo(calcResult.ValueGLFCOEF, UINameConst.GclZfType);
                        row["COLUMN23"] = numberFormatHelper.ConvertTo(calcResult.ValueGLFHJ, UINameConst.GclZfType);
                        row["COLUMN24"] = numberFormatHelper.ConvertTo(calcResult.ValueYS, UINameConst.GclZfType);
                        row["COLUMN25"] = numberFormatHelper.ConvertTo(calcResult.ValueYSBL, UINameConst.GclZfType);
                        row["COLUMN26"] = numberFormatHelper.ConvertTo(calcResult.ValueYSCOEF, UINameConst.GclZfType);
                        row["COLUMN27"] = numberFormatHelper.ConvertTo(calcResult.ValueYSHJ, UINameConst.GclZfType);
                        row["COLUMN28"] = numberFormatHelper.ConvertTo(calcResult.ValueRGJ, UINameConst.GclZfType);
                        row["COLUMN29"] = numberFormatHelper.ConvertTo(calcResult.ValueRGJBL, UINameConst.GclZfType);
                        row["COLUMN30"] = numberFormatHelper.ConvertTo(calcResult.ValueRGJCOEF, UINameConst.GclZfType);
                        row["COLUMN31"] = numberFormatHelper.ConvertTo(calcResult.ValueRGJHJ, UINameConst.GclZfType);
                        row["COLUMN32"] = numberFormatHelper.ConvertTo(calcResult.ValueBGJ, UINameConst.GclZfType);
                        row["COLUMN33"] = numberFormatHelper.ConvertTo(calcResult.ValueBGJBL, UINameConst.GclZfType);
                        row["COLUMN34"] = numberFormatHelper.ConvertTo(calcResult.ValueBGJCOEF, UINameConst.GclZfType);
                        row["COLUMN35"] = numberFormatHelper.ConvertTo(calcResult.ValueBGJHJ, UINameConst.GclZfType);
                        row["COLUMN36"] = numberFormatHelper.ConvertTo(calcResult.ValueSJ, UINameConst.GclZfType);
                        row["COLUMN37"] = numberFormatHelper.ConvertTo(calcResult.ValueSJBL, UINameConst.GclZfType);
                        row["COLUMN38"] = numberFormatHelper.ConvertTo(calcResult.ValueSJCOEF, UINameConst.GclZfType);
                        row["COLUMN39"] = numberFormatHelper.ConvertTo(calcResult.ValueSJHJ, UINameConst.GclZfType);
                        row["COLUMN40"] = numberFormatHelper.ConvertTo(calcResult.ValueQDF, UINameConst.GclZfType);
                        row["COLUMN41"] = numberFormatHelper.ConvertTo(calcResult.ValueQDFBL, UINameConst.GclZfType);
                        row["COLUMN42"] = numberFormatHelper.ConvertTo(calcResult.ValueQDFCOEF, UINameConst.GclZfType);
                        row["COLUMN43"] = numberFormatHelper.ConvertTo(calcResult.ValueQDFHJ, UINameConst.GclZfType);
                        row["COLUMN44"] = numberFormatHelper.ConvertTo(calcResult.ValueJS, UINameConst.GclZfType);
                        row["COLUMN45"] = numberFormatHelper.ConvertTo(calcResult.ValueJSBL, UINameConst.GclZfType);
                        row["COLUMN46"] = numberFormatHelper.ConvertTo(calcResult.ValueJSCOEF, UINameConst.GclZfType);
                        row["COLUMN47"] = numberFormatHelper.ConvertTo(calcResult.ValueJSHJ, UINameConst.GclZfType);
                        row["COLUMN48"] = numberFormatHelper.ConvertTo(calcResult.ValueDZCX, UINameConst.GclZfType);
                        row["COLUMN49"] = numberFormatHelper.ConvertTo(calcResult.ValueDZCXBL, UINameConst.GclZfType);
                        row["COLUMN50"] = numberFormatHelper.ConvertTo(calcResult.ValueDZCXCOEF, UINameConst.GclZfType);
                        row["COLUMN51"] = numberFormatHelper.ConvertTo(calcResult.ValueDZCXHJ, UINameConst.GclZfType);

                        // The table is added to the list only with its first row, so a layer
                        // with several items appears once in tables and is registered once.
                        if (!tables.Contains(table)) tables.Add(table);
                        table.Rows.Add(row);


                        #endregion
                    }
                    else if (qtype.Equals("2"))
                    {
                        #region 定额

                        DataRow row = table.NewRow();
                        row["SCHEMA"] = summaryOrLayer;
                        if (string.IsNullOrEmpty(layerValue))
                        {
                            row["COLUMN0"] = "";
                        }
                        else
                        {
                            row["COLUMN0"] = "组件图层 : " + layerName;
                        }
                        row["COLUMN1"] = gclItemCode;
                        // This branch writes only the six HJ totals RGF, CLF, JXF, ZCF, GLF and YS
                        // into COLUMN2-7; later schema columns stay unset.
                        row["COLUMN2"] = numberFormatHelper.ConvertTo(calcResult.ValueRGFHJ, UINameConst.GclZfType);
                        row["COLUMN3"] = numberFormatHelper.ConvertTo(calcResult.ValueCLFHJ, UINameConst.GclZfType);
                        row["COLUMN4"] = numberFormatHelper.ConvertTo(calcResult.ValueJXFHJ, UINameConst.GclZfType);
                        row["COLUMN5"] = numberFormatHelper.ConvertTo(calcResult.ValueZCFHJ, UINameConst.GclZfType);
                        row["COLUMN6"] = numberFormatHelper.ConvertTo(calcResult.ValueGLFHJ, UINameConst.GclZfType);
                        row["COLUMN7"] = numberFormatHelper.ConvertTo(calcResult.ValueYSHJ, UINameConst.GclZfType);
                        // Collecting the table before adding the row follows the same rule as the
                        // first branch: a layer table is listed once, when its first row arrives.
                        if (!tables.Contains(table)) tables.Add(table);
                        table.Rows.Add(row);

                        #endregion
                    }
                    else if (qtype.Equals("3"))
                    {
                        #region 取费

                        DataRow row = table.NewRow();
                        row["SCHEMA"] = summaryOrLayer;
                        if (string.IsNullOrEmpty(layerValue))
                        {
                            row["COLUMN0"] = "";
                        }
                        else
                        {
                            row["COLUMN0"] = "组件图层 : " + layerName;
                        }
                        row["COLUMN1"] = gclItemCode;
                        // This branch writes the six HJ totals RGJ, BGJ, SJ, QDF, DZCX and JS into
                        // COLUMN2-7.
                        row["COLUMN2"] = numberFormatHelper.ConvertTo(calcResult.ValueRGJHJ, UINameConst.GclZfType);
                        row["COLUMN3"] = numberFormatHelper.ConvertTo(calcResult.ValueBGJHJ, UINameConst.GclZfType);
                        row["COLUMN4"] = numberFormatHelper.ConvertTo(calcResult.ValueSJHJ, UINameConst.GclZfType);
                        row["COLUMN5"] = numberFormatHelper.ConvertTo(calcResult.ValueQDFHJ, UINameConst.GclZfType);
                        row["COLUMN6"] = numberFormatHelper.ConvertTo(calcResult.ValueDZCXHJ, UINameConst.GclZfType);
                        row["COLUMN7"] = numberFormatHelper.ConvertTo(calcResult.ValueJSHJ, UINameConst.GclZfType);
                        if (!tables.Contains(table)) tables.Add(table);
                        table.Rows.Add(row);

                        #endregion
                    }
                    // index counts the items processed across all layers, not the layers
                    // themselves.
                    index++;
                }


            }
            // When no table was collected, a placeholder with one row is still registered so the
            // report has a data source. Only its SCHEMA is set, to a title picked by qtype; any
            // value other than "1" or "2" falls to the last title.
            if (tables.Count == 0)
            {
                DataTable table = new DataTable("Table" + index);
                FillSchema(table);
                tables.Add(table);
                string qfTitle = "";
                if (qtype.Equals("1"))
                {
                    qfTitle = "分图层汇总费用计算顺序表";
                }
                else if (qtype.Equals("2"))
                {
                    qfTitle = "定额";
                }
                else
                {
                    qfTitle = "取费";
                }
                // The row is added first and then filled through the Rows indexer, so the title
                // lands in the table's only row.
                table.Rows.Add(table.NewRow());
                table.Rows[table.Rows.Count - 1]["SCHEMA"] = qfTitle; 
            }
            int count = tables.Count;
            int k = 0;
            // Tables are renamed Table0, Table1 ... in collection order, replacing the index-based
            // names, and each is registered under its new name.
            foreach (var t in tables)
            { 
                t.TableName = String.Format("Table" + k);
                report.RegData(t);
                ++k;
            }
            // The page height parameter drops by 0.2 per table, so 5 tables give 200 - 5 * 0.2 =
            // 199.
            report["pageHeight"] = 200 - count * 0.2;

            return report;
            #endregion
        }
        /// <summary>
        /// 初始报表
        /// </summary>
        public QdDeLayerProvider()
        {
        }

    }
}
