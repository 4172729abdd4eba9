/*
 * Builds a per-layer quantity report. It loads the project's completed-work records, turns each
 * record's compute results into rows of layer quantities, and fills the body, subtotal and header
 * data sources before rendering. Subclasses supply the report type and call the protected
 * GenerateReport with a judge that decides whether "Default" is moved to the front of the layer
 * order, and optionally a judgePart filter that keeps only selected works. Each ReportObjectItem
 * is one numbered work with its unit, and it holds one ConversionItem per compute result, whose
 * Result maps layer name to quantity. The layer order chosen first drives both the zero-filled
 * rows and the per-layer totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.UI.GclOutService;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.Models;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkSummary.SysTypeLayer
{
    /// <summary>
    /// 铜牌 - 完成工程量统计表 - 按系统类型与图层统计工程量报表提供程序抽象类
    /// </summary>
    public abstract class BaseSysTypeLayerProvider : BaseRuntimeReportProvider
    {
        /// <summary>
        /// 转换量值结果集条目
        /// </summary>
        private class ConversionItem
        {
            public ConversionItem()
            {
                Result = new Dictionary<string, double>();
            }

            /// <summary>
            /// 转换量值
            /// </summary>
            /// <returns>转换量值</returns>
            public string Conversion { get; set; }

            /// <summary>
            /// 量值合计
            /// </summary>
            /// <returns>量值合计</returns>
            public double Total
            {
                // Sums every layer value in Result, so values 1.5 and 2.0 give 3.5, and an empty
                // Result gives 0.
                get { return Result.Sum(pair => pair.Value); }
            }

            /// <summary>
            /// 量值结果
            /// </summary>
            /// <returns>量值结果</returns>
            public IDictionary<string, double> Result
            {
                get;
                // Set once in the constructor, so Result is always a Dictionary and is never null.
                private set;
            }

            public override bool Equals(object obj)
            {
                var other = obj as ConversionItem;
                // The static Equals on Result compares by reference, because Dictionary does not
                // override Equals, so two items are equal only when they share the same dictionary
                // instance.
                return other != null && Conversion == other.Conversion && Equals(Result, other.Result);
            }

            public override int GetHashCode()
            {
                // Hashes only Conversion, which agrees with Equals because equal items always
                // share a Conversion.
                return Conversion == null ? 0 : Conversion.GetHashCode();
            }
        }

        /// <summary>
        /// 报表对象结果集类
        /// </summary>
        private class ReportObjectItem
        {
            public ReportObjectItem()
            {
                ItemCollection = new List<ConversionItem>();
            }

            /// <summary>
            /// 项目名称 
            /// </summary>
            /// <returns>项目名称</returns>
            public string ProjectName { get; set; }
            /// <summary>
            /// 单位
            /// </summary>
            /// <returns>单位</returns>
            public string Unit { get; set; }
            /// <summary>
            /// 转换量值结果集
            /// </summary>
            /// <returns>转换量值结果集</returns>
            public IList<ConversionItem> ItemCollection { get; private set; }

            public override bool Equals(object obj)
            {
                var other = obj as ReportObjectItem;
                // Identity is project name plus unit, and the collected conversion items play no
                // part in equality.
                return other != null && ProjectName == other.ProjectName && Unit == other.Unit;
            }

            public override int GetHashCode()
            {
                // Hashing only ProjectName stays consistent with Equals, since equal items have
                // equal names.
                return ProjectName == null ? 0 : ProjectName.GetHashCode();
            }
        }

        /// <summary>
        /// 完工工程量构件管理者组
        /// </summary>
        [Import]
        protected IComponentGroupManager ComponentGroupManager { get; set; }

        public override string TemplateName
        {
            get { return "按系统类型与图层统计工程量报表"; }
        }

        /// <summary>
        /// Kept abstract so each concrete provider states its own report type.
        /// </summary>
        public abstract override ReportType ReportType { get; }

        /// <summary>
        /// judge runs once on the loaded collection. judgePart runs once per work with that work's
        /// Id, and when given it also makes rows carry only the layers that hold values instead of
        /// a zero-filled cell for every layer.
        /// </summary>
        protected void GenerateReport(IDbOperator dbOperator, ReportInfo reportInfo, Func<RealWorkModelCollection, bool> judge, Func<RealWorkModelCollection, Guid, bool> judgePart = null)
        {
            // Collects every data source built below and is handed to Render at the end.
            var ds = new CustomDataSource();
            // Loads works for the project id and report type of reportInfo, and a null or empty
            // result ends the method without building any data source or rendering.
            var modelCollection = Utilities.GetAllRealWorkInfo(reportInfo.RaisonProj.Id, reportInfo.RaisonRptType);
            if (modelCollection == null || modelCollection.Count == 0)
                return;
            if (judgePart != null)
            {
                // Rebuilds the collection with only the works accepted by judgePart, passing the
                // unfiltered collection alongside each work Id, and stops if none remain.
                modelCollection = new RealWorkModelCollection
                                      {
                                          ReportModels =
                                              modelCollection.ReportModels.Where(realWork => judgePart(modelCollection, realWork.Id)).ToList()
                                      };
                if (modelCollection.Count == 0)
                    return;
            }
            #region 生成前端表格数据与表头
            List<string> sortedLayerNames;
            // When judge holds, "Default" is put first and the other layers follow in collection
            // order, so B, Default, C becomes Default, B, C, and "Default" is added even if no
            // such layer exists. Otherwise the collection order is used as is.
            if (judge(modelCollection))
            {
                var layerNames = (from layer in modelCollection.Layers
                                  where layer.Name != "Default"
                                  select layer.Name).ToList();
                sortedLayerNames = new List<string>(new[] { "Default" });
                sortedLayerNames.AddRange(layerNames);
            }
            else
                sortedLayerNames = modelCollection.Layers.Select(layer => layer.Name).ToList();
            // Row number put in front of each project name, and it advances only when a work is
            // kept, so kept works are numbered 1, 2, 3 with no gaps.
            int i = 1;
            IList<ReportObjectItem> reportObjectItemCollection = new List<ReportObjectItem>();
            foreach (var realWork in modelCollection.ReportModels)
            {
                // Unit comes from the component group of the work's system type code.
                var item = new ReportObjectItem
                               {
                                   ProjectName = i + "." + Utilities.GetRealWorkReportBuildingUnitName(realWork, modelCollection.Zones),
                                   Unit = ComponentGroupManager.GetComponentGroup(realWork.SysTypeCmptCode).Unit
                               };
                foreach (var computeResult in realWork.RealWorkComputeResult)
                {
                    var conversionItem = new ConversionItem
                                             {
                                                 Conversion = computeResult.ComponentConversionValue
                                             };
                    // Maps layer name to quantity for this compute result and drops layers with no
                    // value; ToDictionary throws if two layers resolve to the same name.
                    var layerValues = (from layerResult in computeResult.LayerComputeResult
                                       where layerResult.Value != null
                                       select new KeyValuePair<string, double>(modelCollection.GetLayerNameById((Guid)layerResult.LayerId), layerResult.Value.Value)).ToDictionary(pair => pair.Key, pair => pair.Value);
                    // With judgePart, a compute result without any layer value adds no conversion
                    // item.
                    if (judgePart != null && layerValues.Count == 0)
                        continue;
                    // Without judgePart, every sorted layer gets an entry, 0 where missing, so all
                    // items hold the same keys inserted in sortedLayerNames order.
                    if (judgePart == null)
                    {
                        foreach (var layerName in sortedLayerNames)
                            conversionItem.Result[layerName] = layerValues.ContainsKey(layerName) ? layerValues[layerName] : 0;
                    }
                    else
                    {
                        // With judgePart, only layers that hold values are written, so items can
                        // differ in key count.
                        foreach (var layerValue in layerValues)
                            conversionItem.Result[layerValue.Key] = layerValue.Value;
                    }
                    item.ItemCollection.Add(conversionItem);
                }
                // A work whose compute results all lacked layer values is left out and does not
                // use up a number.
                if (judgePart != null && item.ItemCollection.Count == 0)
                    continue;
                reportObjectItemCollection.Add(item);
                i++;
            }
            #endregion
            #region 生成报表结果集
            // 结果集对应的 column 数量
            var resultColCount = reportObjectItemCollection.Select(reportObj => reportObj.ItemCollection.Select(item => item.Result == null ? 0 : item.Result.Count).DefaultIfEmpty(0).Max()).DefaultIfEmpty(0).Max();
            // 生成结果集;
            var strArr = ArrayFactory.Create(resultColCount + 4, "MergeCel");
            // resultColCount is the largest Result count over all items, or 0 when there are none;
            // here the first and last columns are marked "NONE" and every column between keeps
            // "MergeCel".
            strArr[0] = "NONE";
            strArr[resultColCount + 3] = "NONE";
            var columns = ArrayFactory.Create(resultColCount + 4, "");
            // Names run TName, ReportMergeKey, one Result name per value column, then Conversion,
            // FinishCount and Unit, so two value columns give seven names.
            var columnNames = string.Format("TName,ReportMergeKey,{0}Conversion,FinishCount,Unit", string.Join("", ArrayFactory.Create(resultColCount, n => "Result" + ++n + ",")));
            ds.CreateDataSource("VariableTable", columns, columnNames, strArr, Stimulsoft.Report.StiSortDirection.Asc);
            columns = ArrayFactory.Create(resultColCount + 4, "");
            ds.CreateDataSource("DataTable", columns, columnNames, strArr, Stimulsoft.Report.StiSortDirection.Asc);
            columns = ArrayFactory.Create(resultColCount + 4, "");
            // Only SpliteTable tags its last column with "Clines|SubTotal", and its value columns
            // use Sub names instead of Result names.
            columns[resultColCount + 3] = "Clines|SubTotal";
            columnNames = string.Format("TName,ReportMergeKey,{0}Conversion,FinishCount,Unit", string.Join("", ArrayFactory.Create(resultColCount, n => "Sub" + ++n + ",")));

            ds.CreateDataSource("SpliteTable", columns, columnNames);
            int rowIndex = 0;
            foreach (var reportObjectItem in reportObjectItemCollection)
            {
                // DefaultIfEmpty yields one null for a work with no items, so the work still gets
                // a row. The index then stays 1, and the total and unit land in cells 1 and 2.
                foreach (var cv in reportObjectItem.ItemCollection.DefaultIfEmpty())
                {
                    // The row is one cell longer than the column arrays and starts with the
                    // project name in every cell, so any cell not written below keeps that name.
                    var rowObj = ArrayFactory.Create((resultColCount + 5), reportObjectItem.ProjectName);
                    var index = 1;
                    // Each conversion item gets its own row, writing its value at the current
                    // index and its layer values right after it.
                    if (cv != null)
                    {
                        rowObj[index] = cv.Conversion;
                        if (cv.Result != null)
                        {
                            foreach (var kvp in cv.Result)
                            {
                                // Values follow the Result's key order with three decimals, so 2.5
                                // becomes "2.500".
                                rowObj[++index] = kvp.Value.ToString("f3");
                            }
                        }
                        // Moves past the last value so FinishCount follows it. With two values,
                        // the conversion is in cell 1, the values in 2 and 3, the total in 4 and
                        // the unit in 5.
                        ++index;
                    }
                    // FinishCount sums all of the work's items, so every row of one work repeats
                    // the same total.
                    rowObj[index] = reportObjectItem.ItemCollection.Sum(conversionItem => conversionItem.Total).ToString("f3");
                    rowObj[index + 1] = reportObjectItem.Unit;
                    // Each row goes into both tables, and the shared row key counter advances on
                    // every insert, so keys never repeat across tables.
                    ds.DataSource.InsertRow(ds.Encoding, "VariableTable", (rowIndex++).ToString(), rowObj);
                    ds.DataSource.InsertRow(ds.Encoding, "DataTable", (rowIndex++).ToString(), rowObj);
                }
            }
            // Grand total row with "合计" in cell 0, then one per-layer sum from cell 3 onward.
            var rowObj1 = ArrayFactory.Create((resultColCount + 4), "");
            rowObj1[0] = "合计";
            for (int j = 0, colIndex = 2; j < resultColCount; j++)
            {
                var kj = j;
                // Values are picked by matching each key to sortedLayerNames[j], so the totals
                // follow the sorted layer order, not the order of keys in any one row.
                rowObj1[++colIndex] = reportObjectItemCollection.Sum(reportObj => reportObj.ItemCollection.Sum(cv => cv.Result == null ? 0 : cv.Result.Sum(kvp => kvp.Key == sortedLayerNames[kj] ? kvp.Value : 0))).ToString("f3");
            }
            // The total row goes into all three tables, and then a blank row is added only to
            // DataTable and SpliteTable. rowIndex keeps counting, so no key repeats.
            ds.DataSource.InsertRow(ds.Encoding, "VariableTable", (rowIndex++).ToString(), rowObj1);
            ds.DataSource.InsertRow(ds.Encoding, "DataTable", (rowIndex++).ToString(), rowObj1);
            ds.DataSource.InsertRow(ds.Encoding, "SpliteTable", (rowIndex++).ToString(), rowObj1);
            ds.DataSource.InsertRow(ds.Encoding, "DataTable", (rowIndex++).ToString(), "");
            ds.DataSource.InsertRow(ds.Encoding, "SpliteTable", (rowIndex++).ToString(), "");
            #endregion
            #region 生成表头结果集
            // 表格表头 column 数量
            var headerColCount = modelCollection.Layers.Count(item => item.Name != "Default") + 2;
            // Header width is the count of layers other than "Default" plus two, so layers
            // Default, B and C give 4.
            var headerColumns = ArrayFactory.Create(headerColCount + 4, "");
            // 表格的表头
            var headerCols = Enumerable.Range(1, headerColCount).Select(n => n.ToString()).ToArray();
            // Labels start as "1", "2" and so on. From position 1 on, they are overwritten with
            // the keys of the first work's first item, stopping before the label array ends.
            var result = reportObjectItemCollection.FirstOrDefault();
            IList<string> resultIt;
            if (result == null || result.ItemCollection.Count == 0 || result.ItemCollection[0].Result == null)
                resultIt = null;
            else
                resultIt = result.ItemCollection[0].Result.Keys.ToList();
            if (resultIt != null)
                for (var j = 0; j < resultIt.Count && j + 1 < headerCols.Length; j++)
                {
                    // When that item has a single key, the label becomes the name of the first
                    // non-Default layer instead, falling back to the key if every layer is
                    // "Default".
                    if (resultIt.Count == 1)
                    {
                        var firstLayer = modelCollection.Layers.FirstOrDefault(layer => layer.Name != "Default");
                        headerCols[j + 1] = firstLayer != null ? modelCollection.GetLayerNameById(firstLayer.Id) : resultIt[j];
                    }
                    else
                        headerCols[j + 1] = resultIt[j];
                }
            var headerColObj = string.Join(",", headerCols);
            var headerNames = string.Format("Header0,ReportMergeKey,Header1,{0}Header{1},Header{2}",
                         string.Join("", ArrayFactory.Create(headerColCount - 2, n => "Header" + ++n + ",")),
                                                         headerColCount + 1, headerColCount + 2);
            // VHeader and HHeader receive identical column names and label values.
            ds.CreateDataSource("VHeader", headerColumns, headerNames, headerColObj.Split(','), Stimulsoft.Report.StiSortDirection.Asc);
            ds.CreateDataSource("HHeader", headerColumns, headerNames, headerColObj.Split(','), Stimulsoft.Report.StiSortDirection.Asc);
            #endregion
            // Hands the filled data source to the inherited Render.
            Render(ds);
        }
    }
}
