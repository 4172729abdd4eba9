using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
	/// <summary>
	/// Registered under "VAALM" for JalleRaComponent, with a fresh instance per import because of
	/// NonShared. It overrides both base steps.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.JalleRaComponent, "VAALM"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class JalleRaVaalmCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
		public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
		{
			// Always returns null rather than an empty list, whatever options are passed.
			return null;
		}
		/// <summary>
		/// Empty, so the result is left untouched and nothing is deducted.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions options, InterResult result)
		{

		}
	}
}
