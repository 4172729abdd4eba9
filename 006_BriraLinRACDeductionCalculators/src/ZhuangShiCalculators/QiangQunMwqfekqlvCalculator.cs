/*
 * Tags a ZhuangShi deduction calculator with its component type and key. Its one member replaces
 * the inherited deduction step.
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
[ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANGSHI50060, "MWQFEKQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMwqfekqlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator 
	{
		

		 /// <summary>
		 /// The empty body skips the base implementation entirely, so o comes back unchanged and i
		 /// is never read.
		 /// </summary>
		 public override void DedcutCompoent(CalculatorOptions i, InterResult  o)
        {
            
        }
		

	}
}
