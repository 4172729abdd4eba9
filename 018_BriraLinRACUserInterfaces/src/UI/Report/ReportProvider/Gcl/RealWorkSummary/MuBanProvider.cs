/*
 * Builds a summary report in which each displayed template row gets its quantity for one layer.
 * Saved real-work records for the current project and OauthId are loaded first, and the first
 * record's combination items are checked against its node names. The per-layer data from the
 * base-class helpers is then rolled up per specification code. Each matching template row gets its
 * Amount, and these rows plus report-head items become the DataSet passed to GetStiReport under
 * the key "MB".
 */
using BriraLin.Framework;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DataEntity.RevitElementsDataEntity;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Models;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.Utility;
using BriraLin.RAC.Utility.DataAccess.Common;
using BriraLin.RAC.Utility.Extensions;
using BriraLin.RAC.Utility.Scripting.ReflectAccess.Dynamic;
using Stimulsoft.Report;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkSummary
{
    /// <summary>
    /// 模版
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), ReportType.RS_MuBan)]
    public partial class MuBanProvider : BaseRuntimeReportProvider
    {
        /// <summary>
        /// Matches the ReportType given in the ReportExport attribute.
        /// </summary>
        public override ReportType ReportType => ReportType.RS_MuBan;

        /// <summary>
        /// Works in four stages that must run in order: collect layers and saved records, validate
        /// the combination, aggregate per layer and code, then fill template rows and head items.
        /// </summary>
        public override StiReport GenerateReport(IDbOperator iDbOperator, bool showDeletedData)
        {
            var dbSql = new DbSql(iDbOperator);

            #region 导出Excel

            var layers = new List<Layer>();
            // The layers list is filled in place through ref.
            GetAllLayers(ref layers);

            //己保存实物量
            var saveRealWorkItems = dbSql.From<RealWorkModel>()
                .Where(o => o.ProjectId == ProjectId && o.OauthId == OauthId && o.CreateType != CreateType.Import.GetDescription())
                .ToList<RealWorkModel>();

            //计算保存实物组成
            var modelCollection = saveRealWorkItems.Where(o => o.OauthId == OauthId).FirstOrDefault();
            // Only the first saved record is validated; with no saved records the check is skipped
            // entirely.
            if (modelCollection != null)
            {
                var combinationItems = dbSql.From<QuantitiesCombinationItem>().Where(o =>
                    o.QuantitiesCombinationId == modelCollection.QuantitiesCombinationId
                    && o.QuantitiesCombinationVersion == modelCollection.QuantitiesCombinationVersion
                    && o.PropertyType == PropertyType.GCL.GetDescription()).OrderBy(o => o.DisplayIndex)
                    .ToList<QuantitiesCombinationItem>();
                // Falls back to ZAOJIA-type items only when no GCL-type items exist for the same
                // combination id and version.
                if (combinationItems == null || combinationItems.Count <= 0)
                {
                    combinationItems = dbSql.From<QuantitiesCombinationItem>().Where(o =>
                    o.QuantitiesCombinationId == modelCollection.QuantitiesCombinationId
                    && o.QuantitiesCombinationVersion == modelCollection.QuantitiesCombinationVersion
                    && o.PropertyType == PropertyType.ZAOJIA.GetDescription()).OrderBy(o => o.DisplayIndex)
                    .ToList<QuantitiesCombinationItem>();
                }
                // Throws if any combination item's NodePropertyName is absent from the record's
                // AllNodeName, which stops report generation.
                if (combinationItems.Any() && combinationItems.Any(combinationItem => !modelCollection.AllNodeName.Contains(combinationItem.NodePropertyName)))
                    throw new ApplicationException("算量数据与模版不匹配!");
            }

            //工程量属性基础数据
            var sourceData = GetSourceData(dbSql);

            List<LayerItem> LayerItems = new List<LayerItem>();
            List<RealWorkModel> elementResults = new List<RealWorkModel>();
            List<string> mbList = new List<string>();
            foreach (var layer in layers)
            {
                // The same three lists are handed to every call by ref, so each layer's call sees
                // whatever earlier calls left in them.
                GetLayerItems(sourceData, saveRealWorkItems, ref LayerItems, ref elementResults, ref mbList, layer);
            }

            //LayerItems 按照定义层号升序排序
            var layerItemsResult = LayerItems.OrderBy(o => o.LayerName).ToList();

            //填充模板表格
            var strSQL = "select * from RealWorkTableTemplateItem where ProjectId='" + SqlText(ReportParameters.ProjectId) + "' and Profession='" + SqlText(ReportParameters.Profession) + "' and RealWorkCombineId = '" + SqlText(ReportParameters.RealWorkCombinationId) + "' and TemplateType = 'SummaryReport' and Display = '1' and TemplateBelongCator = '"+ TableTemplateBelongCator.RealWorkTable + "' order by DisplayIndex";
            // Only rows with Display '1' and TemplateType 'SummaryReport' are loaded, ordered by
            // DisplayIndex; every string parameter goes through SqlText first.
            var MbItems = dbSql.FromSql(strSQL).ToList<RealWorkTableTemplateItem>();

            int MbItemsCount = MbItems.Count;
            var componentItems = new List<ComponentItem>();
            // Each template row yields one ComponentItem whose Items map every layer name to that
            // layer's total for the row's specification code, or 0 if the layer has no such
            // component.
            for (int k = 0; k < MbItemsCount; k++)
            {
                var mbItem = MbItems[k];
                ComponentItem componentItem = new ComponentItem();
                componentItem.ComponentName = mbItem.NodeSpecificationCode;
                foreach (var layerItem in layerItemsResult)
                {
                    double kvVolume = 0;
                    var componentItemInLayerItem = layerItem.ComponentItems.Where(com => com.ComponentName == mbItem.NodeSpecificationCode).ToList();
                    if (componentItemInLayerItem.Count != 0)
                    {
                        // Count is the sum of the first matching component's Items, e.g. entries
                        // 2.5 and 1.5 give 4.
                        kvVolume = componentItemInLayerItem.FirstOrDefault().Count;
                    }
                    // Items is a Dictionary, so two layers with the same LayerName would make Add
                    // throw.
                    componentItem.Items.Add(layerItem.LayerName, kvVolume);
                }
                componentItems.Add(componentItem);
            }
            foreach (var com in componentItems)
            {
                foreach (var item in com.Items)
                {
                    // A quantity lands on the first template row whose code matches and whose
                    // RealWorkCategoryName equals the layer name; rows with no matching layer keep
                    // their loaded Amount.
                    var mbItem = MbItems.Where(mb => mb.NodeSpecificationCode == com.ComponentName && mb.RealWorkCategoryName == item.Key).FirstOrDefault();
                    if(mbItem != null)
                        mbItem.Amount = item.Value.ToString("0.000");
                }
            }
            //组装 dataSet
            DataSet dataSetT = new DataSet();
            // The filled template rows become the table named Table1; no Table2 is added here.
            dataSetT.Tables.Add(MbItems.ToDataTable("Table1"));

            var extendParas = GetProjectPropertyValues();
            //填充头部信息
            var heads = dbSql.FromSql($"select * from VITem where ModelType = 'report' and ModelVersion = '{SqlText(ReportParameters.ReportVersion)}' and ItemGroup = 'ReportHead' order by DisplayIndex").ToList<VItem>();
            // Head items whose ItemName is a project property key take that value; the rest keep
            // their stored ItemValue.
            if (heads != null)
            {
                foreach (var head in heads)
                {
                    if(extendParas.ContainsKey(head.ItemName))
                        head.ItemValue = extendParas[head.ItemName];
                }
            }
            dataSetT.Tables.Add(heads.ToDataTable("Table3"));

            #endregion

            return GetStiReport(dataSetT, "MB");
        }

        /// <summary>
        /// Converts the value to a string and doubles each single quote, e.g. O'Brien becomes
        /// O''Brien, before it is placed inside a quoted SQL literal.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Groups the aggregated components of one layer under its layer name.
        /// </summary>
        private class LayerItem
        {
            public LayerItem()
            {
                // Starts with an empty list; the setter is private, so callers add to this list
                // rather than replace it.
                ComponentItems = new List<ComponentItem>();
            }

            /// <summary>
            /// 层号
            /// </summary>
            public string LayerName { get; set; }
            /// <summary>
            /// 构件名称及规格型号
            /// </summary>
            public IList<ComponentItem> ComponentItems { get; private set; }
        }

        /// <summary>
        /// Holds per-key quantities for one specification code; Count is recomputed from Items on
        /// every read.
        /// </summary>
        private class ComponentItem
        {
            public ComponentItem()
            {
                // Starts empty, so Count is 0 until entries are added.
                Items = new Dictionary<string, double>();
            }

            /// <summary>
            /// 构件名称及规格型号
            /// </summary>
            public string ComponentName { get; set; }
            /// <summary>
            /// 构件对应量合计
            /// </summary>
            public double Count => Items.Sum(pair => pair.Value);
            /// <summary>
            /// key：序号
            /// value：构件对应量
            /// </summary>
            public IDictionary<string, double> Items { get; private set; }
        }
    }
}
