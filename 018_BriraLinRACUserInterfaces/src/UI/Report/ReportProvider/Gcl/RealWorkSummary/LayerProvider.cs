/*
 * Builds the layer-level real-work summary report. A template id is read from a cached global
 * parameter and wrapped in a Templet with a query that links components to works and layers, and
 * the Templet produces the StiReport. Real-work models from RealWorkSummaryHelper are then grouped
 * into LayerItem rows keyed by layer, component and work. Small quantities on layers of the work's
 * own speciality are zeroed. The query rows are read back from the report's data source and merged
 * with the models. LayerItem's Equals and GetHashCode drive every Distinct and Union.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.Services;
using BriraLin.RAC.Core.Services;
using BriraLin.Framework.Log;
using BriraLin.Framework.Database;
using System.ServiceModel;

using BriraLin.Framework.Util;


using System.Windows.Threading;

using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report;
using System.Data;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Helper;
namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkSummary
{
    /// <summary>
    /// MEF exports this as the IReportProvider for RS_Layer, and NonShared gives each import its
    /// own instance.
    /// </summary>
    [ReportExport(typeof(BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.IReportProvider), BriraLin.RAC.UserInterfaces.UI.Report.Enum.ReportType.RS_Layer)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LayerProvider:BaseReportProvider
    {
       
        public override ReportType ReportType
        {
            // Must match the ReportType given in the ReportExport attribute above.
            get { return ReportType.RS_Layer; }
        }

        public override StiReport GenerateReport(IDbOperator dbOperator, bool isPreview)
        {
            // The template id comes from Value1 of the "GeneraRealWorkSummaryLayer" parameter,
            // while the threshold further down uses Value of a different parameter.
            int vTemplateId = CacheUtil.GetGlobalParameterCacheInstance().GetCacheParameter("GeneraRealWorkSummaryLayer").Value1.ToInt();

            // Both union branches return seven columns in the same order. The first branch starts
            // from base items under parent_id 1 and uses the relation table twice: once to find
            // the component's work, then again to find every layer tied to that work. The second
            // branch starts from property-system rows. The WHERE tests on l and work drop rows
            // where those joins found nothing, and UNION removes duplicate rows.
            string sql = @"select g.major_id,g.id,g.gcl_item_name
,work.id,work.gcl_item_name,l.id ,l.is_right_name  from gcl_base_item g left
join gcl_corp_sysetm_ralation_work_and_layer ral
on ral.n_dx_id=g.id left join 
gcl_corp_sysetm_ralation_work_and_layer ral2
on ral2.parent_dx_id=ral.parent_dx_id left join 
sys_layer l
on ral2.w_dx_id=l.id left join gcl_base_item work 
on ral.parent_dx_id=work.id  
where  g.parent_id=1 and l.is_right_name<>'' and work.is_use=1  
union 
select g.gcl_prop_system_id,gcl_item_id,gcl_item_name,work.id,work.gcl_item_name,l.id ,l.is_right_name
 from gcl_prop_system g left join 
gcl_corp_sysetm_ralation_work_and_layer r
on r.parent_dx_id=g.gcl_prop_system_id left join
gcl_prop_system_ralation_work_and_layer ral2
on r.n_dx_id=ral2.parent_dx_id left join  
sys_layer l
on ral2.w_dx_id=l.id left join gcl_base_item work 
on r.parent_dx_id=work.id  where l.is_right_name<>'' and work.is_use=1  ";
            // "RealWorkSummaryLayer" is the data source name that NewProvider.GetData reads back
            // further down.
            Templet templet = new Templet(vTemplateId, "RealWorkSummaryLayer", sql, typeof(BriraLin.RAC.Core.DataEntity.ProjectDataEntity.RealWorkSummaryLayer).FullName);

            StiReport report = templet.GetStiReport(dbOperator);

            #region 设置报表模板参数

            List<BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models.RealWorkModel> realWorkModels = RealWorkSummaryHelper.GetNoMeasureRealWork(dbOperator);
            // UpdateName runs before any grouping, so whatever names it sets are the ones compared
            // below.
            RealWorkSummaryHelper.UpdateName(dbOperator, realWorkModels);
            // Keys of this dictionary are tested against model Work values, and its values against
            // Conversion values.
            var worksDic = RealWorkSummaryHelper.GetCorpOrProjectSystemWork(dbOperator, false);
           
            //组织数据
            var layers = (from d in realWorkModels
                                         where worksDic.Keys.Contains(d.Work) == false
                                         select new LayerItem()
                                         {
                                             // Distinct relies on LayerItem equality, so several
                                             // models with the same layer, component and work
                                             // become one item. For example, two rows differing
                                             // only in Unit yield a single item.
                                             LayerName = d.Layer,
                                             ComponentName = d.Component,
                                             WorkName = d.Work,
                                             Conversion = d.Conversion,
                                             Unit = d.Unit,
                                         }).ToList<LayerItem>().Distinct().ToList<LayerItem>();
            #region 计算量取值
            // Only layers with is_use=1 are loaded, so inactive layers never trigger the zeroing
            // below.
            List<BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer> allLayers = bimDataContext.Load<BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer>("is_use=1", "");
            // Maps a work name to an id that is compared against Layer.SpecialityId.
            Dictionary<string, string> work_layer_names = RealWorkSummaryHelper.GetCorpOrProjectSystemWorkLayer(dbOperator, false);
            var maxR = CacheUtil.GetGlobalParameterCacheInstance().GetCacheParameter("RealWorkSummaryBalance").Value.ToInt();
            
            foreach (var p in layers) {

                // Takes the largest MeasureQuantities among models with the same work, component
                // and layer. For example, 3.5 and 7.2 give 7.2. If nothing matches, FirstOrDefault
                // returns 0.
                var item = realWorkModels.Where(d => d.Work == p.WorkName && d.Component == p.ComponentName && d.Layer==p.LayerName).OrderByDescending(d=>d.MeasureQuantities).Select(d =>d.MeasureQuantities).FirstOrDefault();
               p.Quantities = item; //实物工程量
               // A quantity at or below maxR is cleared only when the layer name exists among
               // active layers of the work's speciality. With maxR=5, a quantity of 4 on such a
               // layer becomes 0, while 6 is kept.
               if (p.Quantities <=maxR)
               {
                   if (work_layer_names.ContainsKey(p.WorkName))
                   {
                       //根据图层名称获取专业
                       string spe_id = work_layer_names[p.WorkName];
                       var collect = allLayers.Where(d => d.SpecialityId == spe_id && d.LayerName == p.LayerName).FirstOrDefault();
                       if (collect != null)
                       {
                           //匹配图层名称
                           p.Quantities = 0;
                       }
                   }
               }
            }
            #endregion
            //对同一个图层下的相同工序、构件进行合并，取最大的计量值
            List<LayerItem> list = new List<LayerItem>();
            layers.ForEach(d => list.Add(d));
            List<double> quantities = new List<double>();
            // Each item is compared with every later item. A pair counts only when layer,
            // component and work all match.
            for (var i=0;i<list.Count();i++)
            {
                LayerItem layerItem1 = list[i];
                if (i == list.Count() - 1&&!quantities.Contains(layerItem1.Quantities))
                {
                    quantities.Add(layerItem1.Quantities);
                }
                for (var j = i + 1; j < list.Count();j++ )
                {
                    LayerItem layerItem2 = list[j];
                    if (layerItem1.LayerName==layerItem2.LayerName&&layerItem1.ComponentName==layerItem2.ComponentName&&layerItem1.WorkName==layerItem2.WorkName)
                    {
                        // Two units are grouped together when both contain "m2" or neither does.
                        // The substring test means any unit text containing "m2" falls in the
                        // first group.
                        if ((layerItem1.Unit.Contains("m2") && layerItem2.Unit.Contains("m2")) || (!layerItem1.Unit.Contains("m2") && !layerItem2.Unit.Contains("m2")))
                        {
                            if (i != list.Count() - 1)
                            {
                                if (quantities.Contains(Math.Max(layerItem1.Quantities, layerItem2.Quantities)) == false)
                                {
                                    quantities.Add(Math.Max(layerItem1.Quantities, layerItem2.Quantities));
                                }
                            }
                            else
                            {
                                // For the last item, a quantity equal to the last recorded value
                                // is replaced by 0. With last=8, item1=8 and item2=5, the value
                                // added is 5.
                                quantities.Add(Math.Max(quantities.Last() == layerItem1.Quantities ? 0 : layerItem1.Quantities, layerItem2.Quantities));
                            }
                        }
                        else
                        {
                            if (quantities.Contains(layerItem1.Quantities) == false)
                            {
                                quantities.Add(layerItem1.Quantities);
                            }
                        }
                    }
                }
            }
            //工程量
            var dt = NewProvider.GetData(report, "RealWorkSummaryLayer");
            // Fields are read by position in the query's select list. That list repeats id
            // and gcl_item_name, so each property reads its own column ordinal.
            var realWorkSummaryLayers = (from p in dt.AsDataView().ToTable().AsEnumerable()
                                                                  select new BriraLin.RAC.Core.DataEntity.ProjectDataEntity.RealWorkSummaryLayer
                                                                  {
                                                                      // The ordinals follow the select list. Columns 0 to
                                                                      // 2 are the system or major id, the component id and
                                                                      // its name, 3 and 4 are the work id and name, and 5
                                                                      // and 6 are the layer id and name.
                                                                      MiddleProSystemId = p.Field<string>(0),
                                                                      ComponentId = p.Field<string>(1),
                                                                      ComponentName = p.Field<string>(2),
                                                                      WorkId = p.Field<string>(3),
                                                                      WorkName = p.Field<string>(4),
                                                                      LayerIds = p.Field<string>(5),
                                                                      LayerNames = p.Field<string>(6)
                                                                  }).ToList<BriraLin.RAC.Core.DataEntity.ProjectDataEntity.RealWorkSummaryLayer>();
            // The first part keeps models whose Conversion appears among worksDic values. The
            // second part joins query rows to models on WorkId equal to Work and takes the layer
            // name from the query row. Union and Distinct then merge items by LayerItem equality.
            layers = (from d in realWorkModels
                      where worksDic.Keys.Contains(d.Work) == false&&worksDic.Values.Contains(d.Conversion)==true
                    select new LayerItem()
                      {
                          LayerName = d.Layer,
                          ComponentName = d.Component,
                          WorkName = d.Work,
                          Quantities = d.MeasureQuantities,
                          Conversion = d.Conversion,
                          Unit = d.Unit,
                      }).Union(from r in realWorkSummaryLayers
                               join d in realWorkModels
                               on r.WorkId equals d.Work
                               where worksDic.Keys.Contains(r.WorkId) == false && worksDic.Values.Contains(d.Conversion) == false
                               select new LayerItem()
                               {
                                   LayerName = r.LayerNames,
                                   ComponentName = d.Component,
                                   WorkName = d.Work,
                                   Quantities = d.MeasureQuantities,
                                   Conversion = d.Conversion,
                                   Unit = d.Unit,
                               }).Distinct().ToList<LayerItem>();
            // Every branch of this lambda ends with Quantities set to 0, whether or not a matching
            // layer is found.
            layers.ForEach(p=> {
                if (work_layer_names.ContainsKey(p.WorkName))
                {
                    //根据图层名称获取专业
                    string spe_id = work_layer_names[p.WorkName];
                    var collect = allLayers.Where(d=>d.SpecialityId==spe_id&&d.LayerName==p.LayerName).FirstOrDefault();
                    if (collect != null)
                    {
                        //匹配图层名称
                        p.Quantities = 0;
                    }
                    else
                    {
                        p.Quantities = 0;
                    }
                }
                else
                {
                    p.Quantities = 0;
                }
            });
            #endregion

            // The StiReport returned is the one built from the template.
            return report;
        }
        /// <summary>
        /// Identity is the triple of layer, work and component. Conversion, Unit, Quantities,
        /// work_order and ComponentId play no part in Equals or GetHashCode.
        /// </summary>
        class LayerItem {
            public string LayerName { get;set;}
            public string ComponentName{ get; set; }
            public string WorkName{ get; set; }
            public string Conversion{ get; set; }
            public string Unit { get; set; }
            public double Quantities { get; set; }
            public int work_order {get;set;}
            public string ComponentId { get; set; }
            public override bool Equals(object obj)
            {
                // The cast throws for an argument of another type, and a null argument fails when
                // its LayerName is read.
                var item = (LayerItem)obj;

                return (item.LayerName == LayerName && item.WorkName == WorkName && item.ComponentName == ComponentName);
            }

            public override int GetHashCode()
            {
                // Null names hash as empty strings. XOR-combining the three hashes keeps equal
                // items on equal hash codes, as Distinct and Union require.
                return (LayerName ?? string.Empty).GetHashCode() ^ (WorkName ?? string.Empty).GetHashCode() ^ (ComponentName ?? string.Empty).GetHashCode();
            }
        }
    }
}
