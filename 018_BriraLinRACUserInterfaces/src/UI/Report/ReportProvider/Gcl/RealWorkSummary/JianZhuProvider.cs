/*
 * Builds the building-works summary report from the current model's data. It first counts the
 * model's ws_engineer_quantities components that have ALIFLAG "0" and the current modifier, and
 * stops when there are none. It then groups real-work unit relation items under the work item that
 * GetFormula returns and totals each item's Property by its position. From these it builds
 * JianZhuModel entries keyed by name and unit, then writes three table rows per entry and binds
 * the table to a Stimulsoft template. Each stage reads the dictionaries filled by the stage before
 * it, so the steps must keep this order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.The.Models;
using BriraLin.RAC.UserInterfaces.UI.Gcl.DataSource.Core.Wrapper;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Attributes;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Modifiers;
using BriraLin.RAC.Core.Extensions;
using BriraLin.Framework.Database;
using BriraLin.Framework.Database.Query;
using BriraLin.Framework.Database.Query.Parts;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using BriraLin.RAC.Utility;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkSummary
{
    /// <summary>
    /// 建筑工程项目导出器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), ReportType.RS_JianZhu)]
    public class JianZhuProvider : BaseRuntimeReportProvider
    {
        
        #region 重写方法
        public override ReportType ReportType
        {
            get
            {
                return ReportType.RS_JianZhu;
            }
        }

        /// <summary>
        /// Throws an Exception with a user-facing message when no matching components are found and
        /// when the built table has fewer than two rows; otherwise returns the rendered report.
        /// </summary>
        public override Stimulsoft.Report.StiReport GenerateReport(IDbOperator dbOperator, bool showGridLine)
        {
            var componentType = new ComponentType { SysType = SysType.DJCL, Type = "ws_engineer_quantities" };
            var treeNodes = this.UcCurrentModel.GetAllChildrenNodes();
            var currentNodes = new ArrayList();

            // Collects the ids of only those nodes returned by GetAllChildrenNodes whose component
            // type matches, so the count below covers the current model alone.
            foreach (var componentModel in treeNodes.Cast<IComponentModel>().Where(x => x.ComponentType.Type == componentType.Type))
                currentNodes.Add(componentModel.Id);

            // Takes the id of the first modifier whose LocalityTag equals currentModelTag; if none
            // matches, FirstOrDefault yields the default value, which is then used in the filter.
            var myModifier = DbModifier.AllusedModifier(this.Connection).Where(x => x.LocalityTag == currentModelTag).Select(x => x.Id).FirstOrDefault();

            int totlRecord = this.Connection.Queryer.QueryCD(componentType, greoup => greoup.In(FNAME.ID, currentNodes)
                                                    && greoup.Equal(FNAME.ALIFLAG, "0")
                                                    && greoup.Equal("modifier_id", myModifier), FNAME.ID);

            if (totlRecord == 0)
                throw new Exception("当前工程下没有此分项工程，无法导出！");
                        
            var widthRelitem = DataSourceWrapperProvider.Wrapper.GetRealWorkUnitRelationItems(projectId);

            IEnumerable<RealWorkModel> workitemLs = DataSourceWrapperProvider.Wrapper.GetRealWorks(projectId)
                .Where(realWork => realWork.ItemType == "WorkItem");

            if (workitemLs == null)
                throw new Exception("未取得分项工程信息！");

            // ToDictionary throws if two tree items share a UID; only the keys are used later, to
            // load all real work items.
            Dictionary<string, string> wbsDict = DataSourceWrapperProvider.Wrapper.GetTreeItems(projectId).ToDictionary(kvp => kvp.UID, kvp => kvp.WBS);

            Dictionary<string, List<RealWorkModel>> formulaDict = new Dictionary<string, List<RealWorkModel>>();

            // Groups relation items by the ObjectID of the work item GetFormula picks for them;
            // items with no formula are dropped. For example, two items whose formula has ObjectID
            // "A" end up as formulaDict["A"] = [item1, item2].
            foreach (var gclItem in widthRelitem)
            {
                RealWorkModel formula = this.GetFormula(gclItem, workitemLs);

                if (formula != null)
                {
                    if (formulaDict.ContainsKey(formula.ObjectID))
                    {
                        formulaDict[formula.ObjectID].Add(gclItem);
                    }
                    else
                    {
                        formulaDict.Add(formula.ObjectID, new List<RealWorkModel> { gclItem });
                    }
                }
            }
            // Keys are the 1-based position of a relation item in widthRelitem, as a string;
            // IndexOf finds the first equal item, so the third item gives key "3". Each value
            // holds that item's ObjectID with its Property cast to double.
            Dictionary<string, List<KeyValuePair<string, double>>> info = new Dictionary<string, List<KeyValuePair<string, double>>>();
            // <行数, <项工程id, 数量>>
            foreach (var formulaItem in formulaDict)
            {
                foreach (var widthRelitemItem in formulaItem.Value)
                {
                    List<KeyValuePair<string, double>> listDouble;
                    if (info.TryGetValue((widthRelitem.ToList().IndexOf(widthRelitemItem) + 1).ToString(), out listDouble))
                    {
                        listDouble.Add(new KeyValuePair<string, double>(widthRelitemItem.ObjectID, (double)widthRelitemItem.Property));
                    }
                    else
                    {
                        info[(widthRelitem.ToList().IndexOf(widthRelitemItem) + 1).ToString()] = new List<KeyValuePair<string, double>> { new KeyValuePair<string, double>(widthRelitemItem.ObjectID, (double)widthRelitemItem.Property) };
                    }
                }
            }

            List<JianZhuModel> models = new List<JianZhuModel>();

            var all_workitem = DataSourceWrapperProvider.Wrapper.GetAllRealWorkItem(wbsDict.Keys);

            foreach (var formulaItem in formulaDict)
            {
                JianZhuModel jzmodel = new JianZhuModel();
                                
                // The group key is a formula ObjectID, matched here against ActualItemTreeID of
                // the full work-item list.
                var thisEntity = all_workitem.FirstOrDefault(x => x.ActualItemTreeID == formulaItem.Key);

                // Only ProjectItem entries whose name lacks 建筑工程 are skipped; every other item
                // type passes through to the report.
                switch (thisEntity.ItemType)
                {
                    case "ProjectItem":

                        if (!thisEntity.Name.Contains("建筑工程"))
                            continue;

                        break;
                }

                jzmodel.Name = thisEntity.Name;
                jzmodel.WorkName = thisEntity.Name;

                foreach (var formulaItems in formulaItem.Value)
                {
                    // Sums, across all rows of info, the nonzero values whose id equals this
                    // member's ActualItemTreeID, so a member listed at positions 2 and 5 with 3.0
                    // and 4.5 gets 7.5.
                    double quantity = 0;
                    foreach (var info1 in info)
                    {
                        foreach (var info2 in
                                    info1.Value.Where(info2 => formulaItems.ActualItemTreeID == info2.Key && info2.Value != 0)
                                )
                        {
                            quantity += info2.Value;
                        }
                    }

                    var centerModel = all_workitem.FirstOrDefault(x => x.ActualItemTreeID == formulaItems.ActualItemTreeID);

                    // Same 建筑工程 filter as above, but continue here skips only this member, not the
                    // whole group.
                    switch (centerModel.ItemType)
                    {
                        case "ProjectItem":

                            if (!centerModel.Name.Contains("建筑工程"))
                                continue;

                            break;
                    }

                    // The key pairs the member's item name with the member's unit; quantities for
                    // keys already present are added together rather than replaced.
                    var key = new KuModel() { 分项工程名称 = centerModel.Name, 工程量单位 = formulaItems.Unit };

                    // Relies on JianZhuModel's Equals, so a group whose model equals one already
                    // listed merges its quantities into that existing entry. The first member adds
                    // jzmodel itself, and later members then find it here.
                    if (models.Contains(jzmodel))
                    {
                        var thisModel = models.FirstOrDefault(x => x.Equals(jzmodel));

                        if (thisModel.info.ContainsKey(key))
                        {
                            thisModel.info[key] += quantity;
                        }
                        else
                        {
                            thisModel.info.Add(key, quantity);
                        }
                    }
                    else
                    {
                        jzmodel.info.Add(key, quantity);
                        models.Add(jzmodel);
                    }
                }
            }

            //获取报表支持的第3-n列标题
            List<string> columNames = GetFirstDataColums(models);
            var datatable = GenerateDataTable(columNames.ToArray());
                        
            int Xuhao = 0;
            int projectXuhao = 1;
            // Each model yields three rows: one numbered by projectXuhao, a detail row numbered by
            // Xuhao, and one numbered Xuhao+1, after which Xuhao has risen by 2. The first model
            // gives 1, 0, 1; the second gives 2, 2, 3.
            models.ForEach(model =>
            {
                string xuhao = projectXuhao.ToString();

                datatable.Rows.Add(GenerateRowData(datatable, ref xuhao));
                
                projectXuhao++;

                string xuhao_int = Xuhao.ToString();

                datatable.Rows.Add(xuhao_int, GenerateRowData(datatable, model.Name, "", model, columNames));//分项工程名称

                Xuhao++;

                string jk = Xuhao.ToString();

                datatable.Rows.Add(GenerateRowData(datatable, ref jk));

                Xuhao++;
            });
                        
            if (datatable.Rows.Count == 0)
                throw new Exception("导出结果为0，请确认所选取的数据正确性。");

            // Also rejects a table with exactly one row.
            if (datatable.Rows.Count == 1)
                throw new Exception("导出结果为0，请确认所选取的数据正确性。");

            StiReport report = StiReportHelper.GetReport(this.ReportType);

            // Sets the inherited message with the report title before the template is loaded.
            message = new ExportMessageModel("建筑工程统计表", false);

            report.Load("Gcl/RealWorkSummary/建筑工程统计表.mrt");

            // The name "Data" is the data source name under which the template reads the table.
            report.RegData("Data", datatable);
            
            report.Render();
                        
            return report;
        }
        #endregion

        /// <summary>
        /// Holds one summary line whose quantity is the sum of the values in info.
        /// </summary>
        private class SummaryItem
        {
            public string ComponentNumber { get; set; }
            public string ComponentName { get; set; }
            public string WorkName { get; set; }

            public string Unit { get; set; }
            public double 数量 { get { return items.Sum(pair => pair.Value); } }

            private IDictionary<string, double> items;
            public IDictionary<string, double> info
            {
                get { return items; }
                private set { items = value; }
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                SummaryItem data = obj as SummaryItem;

                if (data == null)
                    return false;

                // When either side's ComponentNumber is blank, items match on name and unit alone;
                // otherwise the number must match too.
                if (string.IsNullOrWhiteSpace(ComponentNumber) || string.IsNullOrWhiteSpace(data.ComponentNumber))
                    return ComponentName == data.ComponentName && Unit == data.Unit;

                return ComponentNumber == data.ComponentNumber && ComponentName == data.ComponentName && Unit == data.Unit;
            }

            public override int GetHashCode()
            {
                // Adds each non-null field's hash times its own multiplier, so a null field
                // contributes nothing.
                int num = 0;

                if (ComponentNumber != null)
                    num += ComponentNumber.GetHashCode() * 314159257;

                if (ComponentName != null)
                    num += ComponentName.GetHashCode() * 378551;

                if (WorkName != null)
                    num += WorkName.GetHashCode() * 378552;

                if (Unit != null)
                    num += Unit.GetHashCode() * 314159258;

                return num;
            }
        }
    }
}
