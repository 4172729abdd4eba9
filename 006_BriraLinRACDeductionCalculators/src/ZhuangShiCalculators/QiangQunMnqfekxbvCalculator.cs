/*
 * Defines a calculator with an empty body, so its deduction logic is exactly what
 * BaseDeductionCalculator provides.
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
/// <summary>
/// The attribute pair sets a component type and key, and NonShared gives each import its own
/// instance.
/// </summary>
[PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANGSHI50060, "MNQFEKXBV")]
	public class QiangQunMnqfekxbvCalculator : BaseDeductionCalculator, IDeductionCalculator 
	{
		

		 
		

	}
}
