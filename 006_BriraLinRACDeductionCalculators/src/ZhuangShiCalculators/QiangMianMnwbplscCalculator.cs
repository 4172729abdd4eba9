/*
 * Deducts from the component result the solids that the options' DeductMap holds for the result's
 * own component type. The whole list is passed at once to the inherited DeductionSolid, together
 * with the result reference of type None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Utils;
using BriraLin.RAC.DeductionCalculators;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MiaoNiWaiQiangMian, "MNWBPLSC")]
    public class QiangMianMnwbplscCalculator : BaseZhuangShiDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //获取剪切体
            if (null == i.DeductMap || i.DeductMap.Count <= 0)
            {
                return;
            }

            // Past the map check the map is non-empty; a null or empty list for this component
            // type also returns, leaving o unchanged in either case.
            List<Solid> solids = i.DeductMap[o.ComponentType];
            if (null == solids || solids.Count <= 0)
            {
                return;
            }
            this.DeductionSolid(o.ComponentCalcResultReference(ComponentCalcResultType.None), solids);
        }
    }
}
