/*
 * Registers a column deduction calculator under key VKSRLV. It takes only the FamilyInstance
 * entries of the Revit model instances whose type is 台阶 and passes them, with the configured block
 * height, to CubeByBW_L_R_T_B.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.柱, "VKSRLV")]
  public  class ZhuVksrlvCalculator:BaseZhuDeductionCalculator,IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Unlike the neighbouring calculators, this one never consults the model rebars. Any
            // 台阶 that is not a FamilyInstance is dropped by OfType, and IsDeleted is not checked.
            IEnumerable<FamilyInstance> rvtInstants = from a in i.RevitOutModelInstances.OfType<FamilyInstance>()
                                                      where a.ComponentType == ComponentType.台阶
                                                      select a;
           
           
            List<ModelInstance> comInstants = rvtInstants.Cast<ModelInstance>().ToList();
 
            CubeByBW_L_R_T_B(comInstants, i.ConstantConfig.BlockHeightValue, o);
        }
    }

}
