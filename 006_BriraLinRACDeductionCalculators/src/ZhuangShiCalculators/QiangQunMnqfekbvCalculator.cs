/*
 * Declares a deduction calculator with no members of its own, so all of its behaviour comes from
 * BaseDeductionCalculator.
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
/// NonShared makes MEF create a separate instance for each import instead of reusing one.
/// </summary>
[PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANGSHI50060, "MNQFEKBV")]
	public class QiangQunMnqfekbvCalculator : BaseDeductionCalculator, IDeductionCalculator 
	{
		

		 
		

	}
}
