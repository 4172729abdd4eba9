/*
 * Cuts the component result with the list of solids that DeductMap stores under the result's
 * component type. The list goes in one call to the inherited DeductionSolid, against the result
 * reference of type None.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MiaoNiWaiQiangMian, "MNWBWDLSI")]
    public class QiangMianMnwbwdlsiCalculator : BaseZhuangShiDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //获取剪切体
            if (null == i.DeductMap || i.DeductMap.Count <= 0)
            {
                return;
            }

            // The lookup key is o's own component type; if the list found there is null or empty,
            // the method returns without touching o, just as it does for a null or empty map.
            List<Solid> solids = i.DeductMap[o.ComponentType];
            if (null == solids || solids.Count <= 0)
            {
                return;
            }
            this.DeductionSolid(o.ComponentCalcResultReference(ComponentCalcResultType.None), solids);
        }
    }
}
