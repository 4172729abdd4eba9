/*
 * Exports a calculator whose deduction step is overridden with an empty one, while it keeps all
 * other behavior of BaseZhuangShiDeductionCalculator.
 */
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
	using System.ComponentModel.Composition;
	using BriraLin.RAC.Core.DB.Component.Types;
	using BriraLin.RAC.Core.Calculate.PropertyAdapter;
	using BriraLin.RAC.Core.DB.Property;
	using BriraLin.RAC.Core.DB.Component.Instances;

	[ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANG_SHI_QIANG_QUN_MIAN, "MWQBKQDVE")]
	[PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
	public class QiangQunMwqbkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// This method has no body and no base call, so o passes through without any deduction
		/// being applied.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
		}
	}
}
