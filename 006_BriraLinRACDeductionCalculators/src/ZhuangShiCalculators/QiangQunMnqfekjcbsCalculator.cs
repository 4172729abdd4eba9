/*
 * Tags a ZhuangShi deduction calculator with a component type and key. It overrides both the
 * deduction step and the lookup of components to deduct.
 */
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB;

using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
[ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANGSHI50060, "MNQFEKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMnqfekjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator 
	{
		

		 /// <summary>
		 /// The body is empty, so o is left as passed in.
		 /// </summary>
		 public override void DedcutCompoent(CalculatorOptions i, InterResult  o)
        {
            
        }

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Returns null rather than an empty list, so callers must check for null before
            // iterating.
            return null;
        }

	}
}
