using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
	/// <summary>
	/// Registered under "VAYYXV" for JalleRaComponent. It overrides both the selection step and
	/// the deduction step.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.JalleRaComponent, "VAYYXV"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class JalleRaVayyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
		public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
		{
			// Always returns null rather than an empty list, so callers see no list of deduct
			// components at all.
			return null;
		}
		/// <summary>
		/// Empty, so no quantity is deducted for this key.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions options, InterResult result)
		{

		}
	}
}
