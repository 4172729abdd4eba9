/*
 * Decides what a 竖井建筑墙 with key "VKTQV" deducts by filtering the components already selected in
 * the calculator options. Only three component types are kept: 穿越墙体通风口, 穿越墙体管线 and
 * 电梯井道穿过电梯前室墙体或其他墙体部分.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.竖井建筑墙, "VKTQV")]
    public class ZhuVktqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
       
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Components outside the selection are never considered. The filter keeps the
            // selection's order, and a selection with none of the three types yields an empty
            // list.
            return i.SelectedComponents.Where(w => (int)w.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体通风口 ||
                (int)w.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体管线 ||
                (int)w.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.电梯井道穿过电梯前室墙体或其他墙体部分).ToList();
        }
    }
}
