using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
	/// <summary>
	/// Registered under "VKTJV" for JalleRaComponent. Only component selection is overridden here;
	/// the deduction itself is inherited.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.JalleRaComponent, "VKTJV"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class JalleRaVktjvCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
		public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
		{
			// Always null, so this key supplies no list of components that take part in the
			// deduction.
			return null;
		}

		/// <summary>
		/// Always returns false for any instance, including null.
		/// </summary>
		private bool IsMasss(ModelInstance moindel)
		{

			return false;
		}
	}
}
