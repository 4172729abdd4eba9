/*
 * Registers a column deduction calculator under key CKHBQV. It gathers every 坡地面层 component from
 * both the Revit model instances and the model rebars into one list. That list goes, with the
 * configured block height, to the base class's CubeByBW_L_R_T_B.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// NonShared makes the container create a fresh calculator for each import instead of reusing
    /// one instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.柱,"CKHBQV")]
  public  class ZhuCkhbqvCalculator:BaseZhuDeductionCalculator,IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var rvtInstants = from a in i.RevitOutModelInstances
                              where a.ComponentType == ComponentType.坡地面层
                              select a;
            var rebarInstants = from a in i.OutModelRebars
                                where a.ComponentType == ComponentType.坡地面层
                                select a;
            List<ModelInstance> comInstants = rvtInstants.Cast<ModelInstance>().ToList();
            // Both queries are deferred and run only here, so the rebars follow all Revit
            // instances in the merged list.
            comInstants.AddRange(rebarInstants);
            CubeByBW_L_R_T_B(comInstants, i.ConstantConfig.BlockHeightValue, o);
        }
    }
}
