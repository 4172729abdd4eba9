/*
 * Declares a ZhuangShi deduction calculator that adds no members, so every call it receives runs
 * the code inherited from BaseZhuangShiDeductionCalculator.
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
/// Each import gets a fresh instance because the creation policy is NonShared.
/// </summary>
[PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANGSHI50060, "MNQFEKTLV")]
	public class QiangQunMnqfektlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator 
	{
		
	}
}
