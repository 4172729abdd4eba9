/*
 * Registers a TiJiao deduction calculator under key MNTBTLSZ, built on
 * BaseZhuangShiDeductionCalculator, with a deduction step that does nothing.
 */
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
	using BriraLin.RAC.Core.Calculate.PropertyAdapter;
	using BriraLin.RAC.Core.DB.Component.Types;
	using BriraLin.RAC.Core.DB.Property;
	using System.ComponentModel.Composition;

	/// <summary>
	/// Each MEF import receives its own instance because of NonShared.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.TiJiao, "MNTBTLSZ")]
	public class TiJiaoMntbtlszCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// The override neither calls the base nor touches i or o.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
		}
	}
}
