/*
 * Tags a ZhuangShi deduction calculator with a component type and its own key. Its only member
 * overrides the inherited deduction step.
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
[PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANGSHI50060, "MWQFEKAZV")]
	public class QiangQunMwqfekazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator 
	{
		

		 /// <summary>
		 /// The body is empty and the base version is not called, so o is left exactly as the
		 /// caller passed it.
		 /// </summary>
		 public override void DedcutCompoent(CalculatorOptions i, InterResult  o)
        {
            
        }
		

	}
}
