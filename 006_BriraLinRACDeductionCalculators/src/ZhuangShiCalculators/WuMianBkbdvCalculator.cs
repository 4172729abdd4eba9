/*
 * Registers a WuMian deduction calculator under key BKBDV that derives from
 * BaseDeductionCalculator, not the ZhuangShi base, and does no deduction.
 */
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
	using BriraLin.RAC.Core.Calculate.PropertyAdapter;
	using BriraLin.RAC.Core.DB.Component.Types;
	using BriraLin.RAC.Core.DB.Property;
	using System.ComponentModel.Composition;

	/// <summary>
	/// NonShared means MEF builds a separate instance per import.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.WuMian, "BKBDV")]
	public class WuMianBkbdvCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// The base version is not called, so no deduction runs here.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
		}
	}
}
