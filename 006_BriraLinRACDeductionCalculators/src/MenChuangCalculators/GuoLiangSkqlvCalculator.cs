/*
 * Collects the candidates for the SKQLV calculator from six component categories, each queried by
 * its type name with a space appended. The first non-empty result becomes the accumulator, and
 * later results are appended to it. Unassembled components are then copied into a new list, which
 * is returned. An empty list means no category returned anything.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GUOLIANG_VISUAL, "SKQLV")]
    public class GuoLiangSkqlvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取参与计算的构件。
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {

            #region 获取参与运算构件
            // The order of this list sets the order of the result: instances of earlier categories
            // come first.
            List<string> typeList = new List<string> {ComponentType.WALLENTITY_VISUAL+" "  ,ComponentType.GANGZHU_VISUAL+" ",ComponentType.YANYUEBANQIECHIMIAN_VISUAL+" "
                                                        ,ComponentType.EDGEBEAM_VISUAL+" ",ComponentType.YANYUEBAN_VISUAL+" ",ComponentType.DIAOPING_VISUAL+" "};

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
                    // The first non-empty result is reused, not copied, so later Adds extend that
                    // query's own list.
                    vCollection = v2Collection;
                }
                else
                {
                    foreach (var item in v2Collection)
                    {
                        // Items are appended without a Contains check, so an instance returned by
                        // two categories appears twice.
                        vCollection.Add(item);
                    }
                }
            }
            // The predicate has no side effects. Assembled components, meaning those with a
            // non-null ASSEMBLY_ID, are excluded from the returned list.
            if (vCollection == null) return new List<ModelInstance>();
            IList<ModelInstance> result = vCollection.Where<ModelInstance>(component =>
            {
                // For example, a component is kept when its ASSEMBLY_ID parameter is absent or has
                // a null StringValue; any non-null string drops it.
                string floorID = (component.Parameters[ComponentParameters.ASSEMBLY_ID] == null) ? null : component.Parameters[ComponentParameters.ASSEMBLY_ID].StringValue;
                if (floorID != null)
                {
                    return false;
                }

                return true;

            }).ToList();

            #endregion

            return result;
        }
    }
}
