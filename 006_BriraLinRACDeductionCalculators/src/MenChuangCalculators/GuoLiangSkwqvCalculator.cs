/*
 * Builds the candidate list for the SKWQV calculator in three stages. First, it gathers the
 * assemblies of every room returned by a room query for RM_CHUAN_XING_LI_387. Second, it merges
 * the instances of thirteen categories without duplicates and keeps only those whose ASSEMBLY_ID
 * is absent or "-1". Third, it appends the gathered room assemblies that are active. Null is
 * returned instead of an empty list, so a caller must handle a null result.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.Utils;
using BriraLin.RAC.Core.DB.Component.Query;
using BriraLin.RAC.Core.Constants;

namespace BriraLin.RAC.DeductionCalculators.MenChuangCalculators
{
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GUOLIANG_VISUAL, "SKWQV")]
    public class GuoLiangSkwqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取参与计算的构件。
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {

            #region 获取参与运算构件
            List<string> typeList = new List<string> {ComponentType.WALLENTITY_VISUAL+" ", ComponentType.DIAOPING_VISUAL+" ", ComponentType.TIANHUABAN_VISUAL+" ", ComponentType.QUANSHI_VISUAL+" ",
                                                        ComponentType.GANGZHU_VISUAL+" ",ComponentType.ZHUJU_VISUAL+" ",ComponentType.ZHUJIAN_VISUAL + " ", ComponentType.YANYUEBANQIECHIMIAN_VISUAL+" ",ComponentType.LOUTI_VISUAL+" ",
                                                        ComponentType.CHUANGDAIGUAN_VISUAL+" ",ComponentType.QUANGUI_VISUAL+" ",ComponentType.MENCHUANG_VISUAL+" ",ComponentType.DIXIALAN_VISUAL+" "};

            #region 先构建涂层列表
            // The room query runs first, even when every category query later comes back empty and
            // the method returns null.
            RoomAssemblysQuery nempQuery = new RoomAssemblysQuery();
            nempQuery.Context = i.Context;
            nempQuery.Categorys.Add(ComponentType.RM_CHUAN_XING_LI_387);
            // Whether the collected assemblies are active is checked later through IsActived.
            nempQuery.Actived = false;
            var tempCollection = ComponentQueryService.ExecuteRoomQuery(nempQuery);

            List<ModelInstance> tuceng = new List<ModelInstance>();
            tempCollection.ToList<ModelInstance>().ForEach(item =>
            {
                // All assemblies of all rooms are collected here, whether active or not.
                tuceng.AddRange(item.Assemblys);
            });
            #endregion


            ModelInstanceList vCollection = null;
            foreach (var type in typeList)
            {
                ModelInstanceQuery vquery = new ModelInstanceQuery();
                vquery.Category = type;
                vquery.Context = i.Context;
                ModelInstanceList v2Collection = ComponentQueryService.ExecuteQuery(vquery);
                if (v2Collection == null || v2Collection.Count == 0) continue;

                if (vCollection == null)
                {
                    // The first non-empty result is reused as the accumulator, and Contains keeps
                    // later categories from adding an instance twice.
                    vCollection = v2Collection;
                }
                else
                {
                    foreach (var item in v2Collection)
                    {
                        if (!vCollection.Contains(item)) vCollection.Add(item);
                    }
                }
            }
            if (vCollection == null)
                return null;
            // Components that have an ASSEMBLY_ID other than "-1" are removed from vCollection.
            var kept = vCollection.Where<ModelInstance>(component =>
            {
                string floorID = (component.Parameters[ComponentParameters.ASSEMBLY_ID] == null) ? null : component.Parameters[ComponentParameters.ASSEMBLY_ID].StringValue;
                // For example, an ASSEMBLY_ID of null or "-1" keeps the component, while "7" drops
                // it.
                if ( floorID != null && floorID != "-1")
                {
                    return false;
                }

                return true;

            }).ToList();
            ((ICollection<ModelInstance>)vCollection).Clear();
            // Clearing and refilling keeps vCollection the same object, now holding only the kept
            // components in their original order.
            kept.ForEach(item => { vCollection.Add(item); });

            var newCollection = (from model in tuceng where model.IsActived == true select model).ToList<ModelInstance>();

            // Active room assemblies are appended after the category instances, without a Contains
            // check.
            newCollection.ForEach(item=>{vCollection.Add(item);});

            if (vCollection == null || vCollection.Count == 0)
                return null;


            #endregion

            // This is the list object first returned by a category query, now filtered and
            // extended.
            return vCollection;
        }
    }
}
