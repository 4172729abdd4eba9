/*
 * Registers a calculator that checks the classification input and its component volume data,
 * chooses no parts to deduct, and goes directly to the post-deduction step.
 */
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using BriraLin.RAC.Core.DB.Component.Types;
	using BriraLin.RAC.Core.Calculate.PropertyAdapter;
	using BriraLin.RAC.Core.DB.Property;
	using BriraLin.RAC.Core.DB.Component.Instances;
	using Rac = BriraLin.RAC.Core;

	[ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANG_SHI_QIANG_QUN_MIAN, "MWQBKJCBS")]
	[PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
	public class QiangQunMwqbkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// 选择做扣减的零件
		/// </summary>
		public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
		{
			// The outer object is checked first, so the next check can read ComponentCubageInfo
			// without a NullReferenceException.
			if (i.TamplateCubageCalClassifyInfo == null)
				throw new ArgumentNullException("Input TamplateCubageCalClassifyInfo is null.");

			if (i.TamplateCubageCalClassifyInfo.ComponentCubageInfo == null)
				throw new ArgumentNullException("Input TamplateCubageCalClassifyInfo is ComponentCubageInfo null.");

			// Once both checks pass, the result is always an empty list, so this calculator
			// selects no ModelInstance for deduction.
			return new List<ModelInstance>();
		}

		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
			// No deduction is done here; control goes straight to the inherited AfterDeduction
			// with the same options and result.
			AfterDeduction(i, o);
		}
	}
}
