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
    /// <summary>
    /// Registered as the SKNQV rule. It gathers balcony, wall, beam, stair, slab and related
    /// categories.
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GUOLIANG_VISUAL, "SKNQV")]
    public class GuoLiangSknqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取参与计算的构件。
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {

            #region 获取参加计算的构件
            // Each category is queried once and its instances appended once, even where two names
            // are one kind (edge beams and beams).
            // Every name carries a trailing space.
            List<string> typeList = new List<string>{ComponentType.YANGTAIMIAN_VISUAL +" " ,ComponentType.WALLENTITY_VISUAL+" " ,ComponentType.JIALINGMIAN_VISUAL+" " ,ComponentType.EDGEBEAM_VISUAL+" " ,ComponentType.BEAMENTITY_VISUAL+" " ,ComponentType.YANYUEBAN_VISUAL+" " ,
                                                        ComponentType.DIXIALAN_VISUAL+" " ,ComponentType.LOUTI_VISUAL+" " ,ComponentType.QUANGUI_VISUAL+" " ,ComponentType.QUANSHI_VISUAL+" " ,ComponentType.LOUCI_VISUAL+" " ,ComponentType.DIAOPING_VISUAL+" "};

            // This stays null until a category returns results. If none do, an empty list is
            // returned.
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
            // Components that carry an assembly ID are left out of the returned list.
            if (vCollection == null) return new List<ModelInstance>();
            IList<ModelInstance> filtered = vCollection.Where<ModelInstance>(component =>
            {
                string floorID = (component.Parameters[ComponentParameters.ASSEMBLY_ID] == null) ? null : component.Parameters[ComponentParameters.ASSEMBLY_ID].StringValue;
                if (floorID != null)
                {
                    return false;
                }

                return true;

            }).ToList();

            #endregion

            return filtered;
        }

        /// <summary>
        /// 不做任何事情
        /// </summary>
        /// <param name="i"></param>
        private bool DedcutModelCategory(ModelInstance i)
        {
            return false;
        }

    }
}
