/*
 * Registers a column deduction calculator under key VKHXBSP. It merges 楼板 components from the
 * Revit model instances and the model rebars and passes them to CubeByBW_L_R_T_B with the
 * configured block height.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.柱,"VKHXBSP")]
  public  class ZhuVkhxbspCalculator:BaseZhuDeductionCalculator,IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var rvtInstants = from a in i.RevitOutModelInstances
                              where a.ComponentType == ComponentType.楼板
                              select a;
            var rebarInstants = from a in i.OutModelRebars
                                where a.ComponentType == ComponentType.楼板
                                select a;
            // Rebars are appended after all Revit instances, so the list keeps that order.
            List<ModelInstance> comInstants = rvtInstants.Cast<ModelInstance>().ToList();
            comInstants.AddRange(rebarInstants);
            // Unlike the VKHBSP calculator there is no zero fallback here, so a BlockHeightValue
            // of 0 reaches CubeByBW_L_R_T_B as 0.
            CubeByBW_L_R_T_B(comInstants, i.ConstantConfig.BlockHeightValue, o);
        }
    }

}
