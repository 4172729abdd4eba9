/*
 * Exposes a ZhuangShi deduction calculator under a component type and key. It supplies its own
 * version of the deduction step from BaseZhuangShiDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB;

using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
[ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANGSHI50060, "MWQFEKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMwqfekgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator 
	{
		

		 /// <summary>
		 /// Nothing is done here and the base is never reached, so the intermediate result o is not
		 /// changed by this call.
		 /// </summary>
		 public override void DedcutCompoent(CalculatorOptions i, InterResult  o)
        {
            
        }
		

	}
}
