/*
 * Registers a WuMian deduction calculator under key JALBJ whose deduction step performs no work.
 */
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
	using BriraLin.RAC.Core.Calculate.PropertyAdapter;
	using BriraLin.RAC.Core.DB.Component.Types;
	using BriraLin.RAC.Core.DB.Property;
	using System.ComponentModel.Composition;

	/// <summary>
	/// NonShared keeps instances unshared, so each MEF import builds its own.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.WuMian, "JALBJ")]
	public class WuMianJalbjCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// The body is empty, so neither i nor o is read or changed.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{

		}
	}
}
