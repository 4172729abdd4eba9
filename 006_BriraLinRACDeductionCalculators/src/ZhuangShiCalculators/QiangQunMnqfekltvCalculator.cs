/*
 * Tags a calculator built on BaseDeductionCalculator rather than the ZhuangShi base that most of
 * its neighbours use. It overrides only that base's deduction step.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANGSHI50060, "MNQFEKLTV")]
	public class QiangQunMnqfekltvCalculator : BaseDeductionCalculator, IDeductionCalculator 
	{
		

		 /// <summary>
		 /// The empty body means the base version is never reached, and i and o are untouched by
		 /// this call.
		 /// </summary>
		 public override void DedcutCompoent(CalculatorOptions i, InterResult  o)
        {
             
        }
		

	}
}
