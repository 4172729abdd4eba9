/*
 * Tags a ZhuangShi deduction calculator with a component type and string key. It replaces the
 * deduction step from BaseZhuangShiDeductionCalculator with its own override.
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
[ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANGSHI50060, "MNQFEKTCV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMnqfektcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator 
	{
		

		 /// <summary>
		 /// Nothing inside runs, and the base version is skipped, so o comes back from this call
		 /// unchanged.
		 /// </summary>
		 public override void DedcutCompoent(CalculatorOptions i, InterResult  o)
        {
            
        }
		

	}
}
