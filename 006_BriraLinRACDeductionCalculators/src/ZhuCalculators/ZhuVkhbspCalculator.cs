/*
 * Registers a column deduction calculator under key VKHBSP. It collects 楼板 components from both
 * the Revit model instances and the model rebars and passes them to CubeByBW_L_R_T_B. A height of
 * 200 is substituted when the configured block height is zero.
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
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.柱, "VKHBSP")]
  public  class ZhuVkhbspCalculator:BaseZhuDeductionCalculator,IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var rvtInstants = from a in i.RevitOutModelInstances
                              where a.ComponentType == ComponentType.楼板
                              select a;
            var rebarInstants = from a in i.OutModelRebars
                                where a.ComponentType == ComponentType.楼板
                                select a;
            List<ModelInstance> comInstants = rvtInstants.Cast<ModelInstance>().ToList();
            comInstants.AddRange(rebarInstants);

            // Only an exact zero triggers the fallback. A BlockHeightValue of 0 becomes 200, while
            // 150 or a negative value passes through unchanged.
            if(i.ConstantConfig.BlockHeightValue == 0)
              CubeByBW_L_R_T_B(comInstants, 200, o);
            else
              CubeByBW_L_R_T_B(comInstants, i.ConstantConfig.BlockHeightValue, o);
        }
    }

}
