/*
 * Builds the layer-split quantity report from the database. Method items are loaded through four
 * query helpers, grouped by a layer name that GetLayerName derives from their parameter values,
 * and within each layer merged by GetProjcetInfo into rows that carry one summed quantity per
 * project id. A subtotal row is then added per detail tag. The rows are sorted with the "其他" tag
 * last, and some subtotal and "合计" rows are dropped. The groups are registered as business object
 * "Category" on the DeLayer.mrt report, whose header and project-person text components are then
 * filled. _sourceMethodItemModels is replaced at the start of each GenerateReport call and read by
 * the grouping that follows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.GclOutService;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Services;
using BriraLin.RAC.UserInterfaces.UI.Report.Services;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodSubmit.Services;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Services.MethodDbServices.Temporary;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodSubmit.Services.MethodDbServices;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    /// <summary>
    /// 工作量拆分
    /// </summary>
    [ReportExport(typeof(IReportProvider), ReportType.MS_DeLayer)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeLayerProvider : BaseReportProvider
    {
        /// <summary>
        /// 获取报表类型
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.MS_DeLayer; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeLayerProvider()
        {
        }

        //报表对象
        [Import]
        private StiReport ReportObj { get; set; }
        /// <summary>
        /// Holds the items loaded by the latest GenerateReport call; the layer grouping and the
        /// empty-result fallback both read it.
        /// </summary>
        private IList<MethodItemModel> _sourceMethodItemModels = new List<MethodItemModel>();

        /// <summary>
        /// 生成报表
        /// </summary>
        /// <param name="dataWork">操作类</param>
        /// <param name="isDesignReport">是否在设计的时候生成</param>
        /// <returns>返回生成的报表</returns>
        public override StiReport GenerateReport(BriraLin.Framework.Database.IDbOperator dataWork, bool isDesignReport)
        {
            #region 获取可提交工程量数据

            // Every per-project sum below reads each item's ProjectNumbers under each of these ids
            // and adds one entry per id to each row.
            var projectIds = CommonMethodHelper.GetProjectIds(dataWork);
        
            // These four query results are the only inputs GetSubmitReportMethodItemModels
            // receives.
            var methodGroups = new SubItemHelper().Query(dataWork);
            var methodSubWorks = new MethodSubWorkHelper().Query(dataWork);
            var methodThickTables = new MethodThickTableHelper().Query(dataWork);
            var parameterValues = new ParameterValueHelper().Query(dataWork);
            this._sourceMethodItemModels = new CommonWorkService().GetSubmitReportMethodItemModels(methodGroups, methodSubWorks,
                methodThickTables, parameterValues);

            #endregion

            IList<BudgetNorms.Models.ReportSummingPart.ProjectItemSummary> groups = new List<BudgetNorms.Models.ReportSummingPart.ProjectItemSummary>();

            //拆分层（名称--截料厚度）
            var serialNumbers = this._sourceMethodItemModels.Select(this.GetLayerName).Distinct();
            // Each distinct layer name becomes one group. For example, every item whose first
            // parameter value is "盘条" lands in the group "盘条".
            foreach (var serialNumber in serialNumbers)
            {
                // The full list is filtered again for every layer, so GetLayerName runs once per
                // item per layer on top of the distinct pass.
                var sList = this._sourceMethodItemModels.Where(u => this.GetLayerName(u) == serialNumber);
                var summaryGroup = new BudgetNorms.Models.ReportSummingPart.ProjectItemSummary()
                {
                    SubsetName = serialNumber,
                };

                // Items in this layer that share tag, content and unit collapse into one row.
                summaryGroup.Details = this.GetProjcetInfo(sList, projectIds);
                groups.Add(summaryGroup);
            }
            ReportObj = GetStimulsoftReport("DeLayer.mrt");
            //总称
            if (groups == null || groups.Count == 0)
            {
                // groups is empty only when no method items were loaded. In that case one "所有工序"
                // group is added so the report still receives a group.
                var summary = new BudgetNorms.Models.ReportSummingPart.ProjectItemSummary()
                {
                    SerialNumber = "",
                    StageName = "所有工序",
                    SubsetName = "",
                    ProjectIds = projectIds
                };
                summary.Details = GetProjcetInfo(this._sourceMethodItemModels, projectIds);
                groups.Add(summary);
            }

            //计算组小计
            foreach (var group in groups)
            {
                // Rows are grouped by DetailTag only, so rows with different content but the same
                // tag share one subtotal.
                var detailGroupAll = from dgroup in @group.Details
                                     group dgroup by new
                                     {
                                         SerialNumber = dgroup.DetailTag,
                                     } into dallGroup
                                     select dallGroup;

                foreach (var detailGroup in detailGroupAll)
                {
                    // The name counts the rows already carrying that tag. For example, three rows
                    // tagged "A" give "小计(3)".
                    var detailItem = new z.ke();
                    detailItem.DetailName =
                        string.Format("小计({0})", group.Details.Count(u => u.DetailTag == detailGroup.Key.SerialNumber));
                    detailItem.DetailTag = detailGroup.Key.SerialNumber;

                    detailItem.DetailContent = "";
                    detailItem.DetailUnits = "";
                    foreach (var projectId in projectIds)
                    {
                        // Sums each project's quantity across the tag's rows. For example, 2 and 5
                        // for one project give 7 on the subtotal.
                        detailItem.ProjectNumbers.Add(projectId, detailGroup.Sum(u => u.ProjectNumbers[projectId]));
                    }
                    group.Details.Add(detailItem);

                }
            }

            var compareDetailItem = new Comparison<z.ke>(this.CompareDetailItem);

            // If the factory returned no report, the same template file is loaded from
            // _ReportTemplate instead.
            if (ReportObj == null)
            {
                (ReportObj = new StiReport()).Load(_ReportTemplate["DeLayer.mrt"]);
            }

            foreach (var group in groups)
            {
                IList<z.ke> removeLitst = new List<z.ke>();
                //先排序
                if (group.Details.Count > 1)
                {
                    // Orders rows by tag with ordinal comparison, except that a "其他" tag sorts
                    // after every other tag.
                    group.Details.Sort((u, v) =>
                    {
                        if (u.DetailTag != v.DetailTag)
                        {
                            if (u.DetailTag == "其他")
                                return 1;

                            else if (v.DetailTag == "其他")
                                return -1;
                        }
                        return string.CompareOrdinal(u.DetailTag, v.DetailTag);
                    });
                } 

                // The same tag ordering is applied a second time with a stable sort that also puts
                // each tag's subtotal after its other rows.
                group.Details = group.Details.OrderBy(u => u.DetailTag == "其他" ? 1 : 0).ThenBy(u => u.DetailTag, StringComparer.Ordinal).ThenBy(u => u.DetailName.Contains("小计") ? 1 : 0).ToList();
                // A 小计 row is dropped when the next row has the same tag. A row whose name
                // contains "合计" is dropped only when another row follows it.
                var ccount = group.Details.Count();
                for (int i = 0; i < ccount; i++)
                {
                    if (i + 1 < ccount)
                    {
                        if (group.Details[i].DetailTag == group.Details[i + 1].DetailTag
                            && group.Details[i].DetailName.Contains("小计"))
                        {
                            removeLitst.Add(group.Details[i]);
                        }

                        if (group.Details[i].DetailName.Contains("合计"))
                        {
                            removeLitst.Add(group.Details[i]);
                        }
                    }
                }
                // Rows are collected first and removed after the scan, so the indices used while
                // scanning stay valid.
                foreach (var remove in removeLitst)
                {
                    group.Details.Remove(remove);
                }
            }

            //报表显示的列
            ReportObj.RegBusinessObject("Category", "Category", groups);
            // Only primary design-stage projects whose id is among projectIds supply names and
            // persons.
            var prjItems = dataWork.FindByCondition<ProjectItemClass>(u => u.DesignStage == DesignStage.Primary).ToList();
            var showProject = prjItems.Where(o => projectIds.Contains(o.ProjectId)).Select(o => o.ProjectName).ToArray();
            // Builds "由" plus the project names joined by commas and then "专业的已提交工程量". For
            // example, A and B give "由A,B专业的已提交工程量".
            var sb = new StringBuilder();
            sb.Append("由");
            foreach (var name in showProject)
            {
                sb.Append(name);
                sb.Append(",");
            }
            // Drops the comma that follows the last name.
            sb.Remove(sb.Length - 1, 1);
            sb.Append("专业的已提交工程量");

            (ReportObj.Pages[0].Components.Cast<StiComponent>().Single(u => u is StiText && u.Name == "text3")
                    as StiText).Text = sb.ToString();

            // For each project, the template must contain exactly one text component named
            // "projectPerson" plus the project name, because Single throws otherwise. It receives
            // the user's RealName, or an empty string when no user matches.
            var prj_SubItemModels =
                prjItems.Where(o => projectIds.Contains(o.ProjectId));
            foreach (var item in prj_SubItemModels)
            {
                (ReportObj.Pages[0].Components.Cast<StiComponent>()
                    .Single(c => c is StiText && c.Name == "projectPerson" + item.ProjectName)
                    as StiText).Text =
                    dataWork.FindByCondition<UserClass>(u => u.UserId == item.ProjectPersonId).Select(u => u.RealName).SingleOrDefault() ?? string.Empty;
            }
            return ReportObj;
        }

        /// <summary>
        /// Chooses the layer key from the first parameter value. "盘条" keeps its own name. "普通钢筋"
        /// has one fixed special case; otherwise it is joined with "-" to every value whose
        /// parameter is not named "计量对象名称". Other materials use the first and third values. The
        /// special-case check and the default branch read ParameterValues[2], so items reaching
        /// them need at least three values.
        /// </summary>
        private string GetLayerName(MethodItemModel methodItem)
        {
            switch (methodItem.ParameterValues[0].Value)
            {
                case "盘条":
                    return "盘条";
                // Example: values "普通钢筋" (named 计量对象名称), "8" and "5.4" give "普通钢筋-8 5.4", because
                // the first appended value has no leading space and later ones do.
                case "普通钢筋":
                    {
                        //环长度10.5
                        if (methodItem.Detail.DetailContent.IndexOf("直径8mm，横4.5、纵23环长度10.5") != -1 && methodItem.ParameterValues[2].Value == "5.4")
                            return "普通钢筋-直径8mm，横4.5、纵23环长度10.5 5.4";

                        var submit = new StringBuilder();
                        submit.Append(methodItem.ParameterValues[0].Value);

                        submit.Append("-");
                        var count = 1;
                        foreach (var val in methodItem.ParameterValues)
                        {
                            if (val.ParameterName != "计量对象名称")
                            {
                                if (count == 1)
                                {
                                    submit.Append(val.Value);
                                }

                                if (count != 1)
                                {
                                    submit.Append(" " + val.Value);
                                }

                                count++;
                            }
                        }

                        return submit.ToString();
                    }

                // Example: first value "X" and third value "5.3" give "X-5.3", unless the content
                // matches the fixed spiral-stirrup text with a third value of "5.3".
                default:
                    {
                        //环长度10.5
                        if (methodItem.Detail.DetailContent.IndexOf("直径6.5mm，横7、纵30，环长度10.5") != -1 && methodItem.ParameterValues[2].Value == "5.3")
                            return "螺旋箍筋-直径6.5mm，横7、纵30，环长度10.5 5.3";

                        return methodItem.ParameterValues[0].Value + "-" + methodItem.ParameterValues[2].Value;
                    }
            }
        }

        //构建报表数据
        private List<z.ke> GetProjcetInfo(IEnumerable<MethodItemModel> sourceMethodItems, string[] projectIds)
        {
            // Groups the items by tag, content and unit, ordered by tag. Each group yields one
            // row, named after the content, that carries the group's unit and a sum per project
            // id.
            var details = new List<z.ke>();
            var groupDetails = from item in sourceMethodItems
                               group item by new
                               {
                                   DetailTag = item.Detail.DetailTag,

                                   DetailContent = item.Detail.DetailContent,
                                   DetailUnit = item.Detail.DetailUnit,
                               } into assemblyGroup
                               orderby assemblyGroup.Key.DetailTag
                               select assemblyGroup;

            foreach (var detailGroup in groupDetails)
            {
                var detailItem = new z.ke();
                detailItem.DetailName = detailGroup.Key.DetailContent;
                detailItem.DetailTag = detailGroup.Key.DetailTag;

                detailItem.DetailContent = "";
                detailItem.DetailUnits = detailGroup.Key.DetailUnit;
                foreach (var projectId in projectIds)
                {
                    // Example: two items in a group holding 1.5 and 2 for one project give 3.5 for
                    // that project.
                    detailItem.ProjectNumbers.Add(projectId, detailGroup.Sum(u => u.ProjectNumbers[projectId]));
                }
                details.Add(detailItem);
            }
            return details;
        }

        /// <summary>
        /// Applies the same tag ordering as the sort lambda in GenerateReport: "其他" goes after any
        /// other tag, and the rest compare ordinally.
        /// </summary>
        private int CompareDetailItem(z.ke x, z.ke y)
        {
            if (x.DetailTag != y.DetailTag)
            {
                if (x.DetailTag == "其他")
                    return 1;

                else if (y.DetailTag == "其他")
                    return -1;
            }
            return string.CompareOrdinal(x.DetailTag, y.DetailTag);
        }
    }
}
