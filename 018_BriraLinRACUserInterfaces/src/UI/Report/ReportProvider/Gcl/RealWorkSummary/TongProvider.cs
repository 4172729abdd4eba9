/*
 * Builds a Stimulsoft report that totals quantities per layer, component and TQD value for the
 * product type whose description contains 铜. GenerateReport loads real-work records and product
 * types and picks that type. It uses either all records or the list IncludeRWModels returns,
 * depending on isShowAll. Matching records are grouped into LayerItem objects holding
 * ComponentItem rows. A separate list of distinct TQD values plus a trailing 合计 entry forms the
 * header columns, and both lists are registered as report data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DataEntity;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Operators;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportStimulsoftModels.RealWorkSummary;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkSummary
{
    /// <summary>
    /// NonShared makes MEF create a new provider for each import; the export attribute registers it
    /// under the same RS_Tong value that ReportType returns.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), ReportType.RS_Tong)]
    public class TongProvider : BaseRuntimeReportProvider
    {
        public override ReportType ReportType
        {
            get { return ReportType.RS_Tong; }
        }

        /// <summary>
        /// Returns null when there are no records, no product types or no matching product type;
        /// otherwise returns the report with its data registered.
        /// </summary>
        public override StiReport GenerateReport(IDbOperator dbOperator, bool isShowAll)
        {
            //获取构件设备数据
            IList<RealWorkModel> allComponents = RealWorkModelList(dbOperator);
            if (allComponents == null || allComponents.Count == 0) return null;

            IList<ProductTypeEntity> productTypes = dbOperator.ProductTypeList();
            if (productTypes == null || productTypes.Count == 0) return null;
            
            // Takes the first product type whose Description contains 铜, so only records of that
            // one type reach the report.
            ProductTypeEntity tongProductType = productTypes.FirstOrDefault(w => w.Description.Contains("铜"));
            if(tongProductType == null) return null;

            string queryConditionString = GetQueryDescriptionString(dbOperator);

            // Both branches run the same grouping and header building; only the source list
            // differs.
            if (isShowAll)
            {
                IList<ProjectDataEntity.Layer> projectDataLayers = dbOperator.LayerList();

                // Records are grouped by layer, then by component name and TQD together, so each
                // ComponentItem carries one TQD entry, and a component with two TQD values appears
                // as two items. For example, records A/X with quantities 2 and 3 give item A with
                // TQDs {X: 5} and ComponentSort 5. Every LayerId must exist in LayerList, since
                // First throws otherwise. Components sort by ascending total, and layers sort by
                // LayerType then GclCode.
                IList<TongProvider.LayerItem> layerItems = allComponents.Where(realWork => realWork.Parameters != null
                && realWork.Parameters.ProductTypeID != null && (Guid)realWork.Parameters.ProductTypeID
                == tongProductType.ID && realWork.Parameters.LayerId != null)
                        .GroupBy(g => new { g.Parameters.LayerId })
                        .Select(k => new
                        {
                            Layer = projectDataLayers.First(layer => layer.Id == k.Key.LayerId),
                            ComponentTKs = k.GroupBy(z => new { z.Parameters.ComponentName, z.Parameters.TQD })
                                .Select(j => new TongProvider.ComponentItem
                                {
                                    ComponentName = j.Key.ComponentName,
                                    TQDs = j.GroupBy(y => new { y.Parameters.TQD })
                                        .Select(f => new KeyValuePair<string, double>(f.Key.TQD, j.Sum(n => n.Quantity))).ToDictionary(i => i.Key, i => i.Value),
                                }).OrderBy(p => p.ComponentSort)
                        }).OrderBy(layer => layer.Layer.LayerType).ThenBy(layer => layer.Layer.GclCode)
                        .Select(layer => new TongProvider.LayerItem() { LayerName = layer.Layer.LayerName, ComponentItems = layer.ComponentTKs.ToList() })
                        .ToList();

                //表头
                List<string> tqdList = allComponents.Where(w => w.Quantity != 0
                    && w.Parameters != null && w.Parameters.ProductTypeID != null
                    && (Guid)w.Parameters.ProductTypeID == tongProductType.ID)
                    .GroupBy(g => g.Parameters.TQD)
                    .Select(s => s.Key).ToList();

                // The header holds each distinct TQD in first-seen order, taken only from records
                // with nonzero quantity, then the total column label. Zero-quantity records still
                // appear in layer items but add no header column.
                tqdList.Add("合计");

                // The layer items go into a one-element list keyed by the query description, so
                // the LayerItems source has a single row carrying both.
                List<KeyValuePair<string, IList<TongProvider.LayerItem>>> al = new List<KeyValuePair<string, IList<TongProvider.LayerItem>>>();

                KeyValuePair<string, IList<TongProvider.LayerItem>> keyValuePair = new KeyValuePair<string, IList<TongProvider.LayerItem>>(queryConditionString, layerItems);

                al.Add(keyValuePair);

                // RegData makes each list available to the report under the given name.
                StiReport report = new StiReport();
                report.RegData("TQDs", tqdList);
                report.RegData("LayerItems", al);
                return report;

            }
            else
            {
                // Same steps as the branch above, applied to the list IncludeRWModels returns
                // instead of every loaded record.
                List<RealWorkModel> includeRWModels = IncludeRWModels(allComponents);

                IList<ProjectDataEntity.Layer> projectDataLayers = dbOperator.LayerList();

                List<TongProvider.LayerItem> layerItems = includeRWModels.Where(realWork => realWork.Parameters != null
                    && realWork.Parameters.ProductTypeID != null && (Guid)realWork.Parameters.ProductTypeID
                    == tongProductType.ID && realWork.Parameters.LayerId != null)
                        .GroupBy(g => new { g.Parameters.LayerId })
                        .Select(k => new
                        {
                            Layer = projectDataLayers.First(layer => layer.Id == k.Key.LayerId),
                            ComponentTKs = k.GroupBy(z => new { z.Parameters.ComponentName, z.Parameters.TQD })
                                .Select(j => new TongProvider.ComponentItem
                                {
                                    ComponentName = j.Key.ComponentName,
                                    TQDs = j.GroupBy(y => new { y.Parameters.TQD })
                                        .Select(f => new KeyValuePair<string, double>(f.Key.TQD, j.Sum(n => n.Quantity))).ToDictionary(i => i.Key, i => i.Value),
                                }).OrderBy(p => p.ComponentSort)
                        }).OrderBy(layer => layer.Layer.LayerType).ThenBy(layer => layer.Layer.GclCode)
                        .Select(layer => new TongProvider.LayerItem() { LayerName = layer.Layer.LayerName, ComponentItems = layer.ComponentTKs.ToList() })
                        .ToList();
                                        
                //表头
                List<string> tqdList = includeRWModels.Where(w => w.Quantity != 0
                    && w.Parameters != null && w.Parameters.ProductTypeID != null
                    && (Guid)w.Parameters.ProductTypeID == tongProductType.ID)
                    .GroupBy(g => g.Parameters.TQD)
                    .Select(s => s.Key).ToList();

                tqdList.Add("合计");

                List<KeyValuePair<string, IList<TongProvider.LayerItem>>> al = new List<KeyValuePair<string, IList<TongProvider.LayerItem>>>();

                KeyValuePair<string, IList<TongProvider.LayerItem>> keyValuePair = new KeyValuePair<string, IList<TongProvider.LayerItem>>(queryConditionString, layerItems);
                al.Add(keyValuePair);
                
                StiReport report = new StiReport();
                report.RegData("TQDs", tqdList);
                report.RegData("LayerItems", al);
                return report;
            }
        }

        /// <summary>
        /// One row of a layer: a component name with its quantity total per TQD.
        /// </summary>
        private class ComponentItem
        {
            public string ComponentName { get; set; }
            public IDictionary<string, double> TQDs { get; set; }

            public double ComponentSort
            {
                // Sum of all TQD quantities, used to order components within a layer; 0 when TQDs
                // is unset.
                get { return TQDs == null ? 0 : TQDs.Sum(pair => pair.Value); }
            }

            /// <summary>
            /// Equality and hash use ComponentName only, so two items for the same component with
            /// different TQDs compare equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                TongProvider.ComponentItem cell = obj as TongProvider.ComponentItem;
                if (cell != null)
                    return ComponentName.Equals(cell.ComponentName);
                else
                    return false;
            }

            public override int GetHashCode()
            {
                return ComponentName.GetHashCode();
            }
        }

        /// <summary>
        /// A layer's display name and its ordered component rows.
        /// </summary>
        private class LayerItem
        {
            public string LayerName { get; set; }
            public IList<TongProvider.ComponentItem> ComponentItems { get; set; }

            /// <summary>
            /// Equality and hash use LayerName only, so two items for different layers with the
            /// same name compare equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                TongProvider.LayerItem layerItem = obj as TongProvider.LayerItem;
                if (layerItem != null)
                    return this.LayerName == layerItem.LayerName;
                else
                    return false;
            }

            public override int GetHashCode()
            {
                return LayerName.GetHashCode();
            }
        }
    }
}
