/*
 * Registers a calculator that keeps the inherited members of BaseZhuangShiDeductionCalculator but
 * replaces its deduction step with an empty one.
 */
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
	using System.ComponentModel.Composition;
	using BriraLin.RAC.Core.DB.Component.Types;
	using BriraLin.RAC.Core.Calculate.PropertyAdapter;
	using BriraLin.RAC.Core.DB.Property;
	using BriraLin.RAC.Core.DB.Component.Instances;

	[ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANG_SHI_QIANG_QUN_MIAN, "MWQBACCC")]
	[PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
	public class QiangQunMwqbacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// There is no call to base.DedcutCompoent, so the inherited deduction logic is skipped and
		/// o is left as it was passed in.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
		}
	}
}
