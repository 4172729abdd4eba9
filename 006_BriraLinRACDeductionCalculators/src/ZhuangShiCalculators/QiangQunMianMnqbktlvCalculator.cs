/*
 * Registers a deduction calculator that declares no members, so every step it runs comes from
 * BaseZhuangShiDeductionCalculator.
 */
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
	using System.ComponentModel.Composition;
	using BriraLin.RAC.Core.DB.Component.Types;
	using BriraLin.RAC.Core.Calculate.PropertyAdapter;

	/// <summary>
	/// The export keys the class by component type and code, and NonShared makes MEF create a new
	/// instance for each import.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANG_SHI_QIANG_QUN_MIAN, "MNQBKTLV")]
	[PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
	public class QiangQunMianMnqbktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
	}
}
