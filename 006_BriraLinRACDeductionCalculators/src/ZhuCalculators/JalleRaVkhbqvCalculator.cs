using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
	/// <summary>
	/// Exported through MEF for the JalleRaComponent category under the key "VKHBQV". NonShared
	/// gives each import its own instance, so state never carries between components.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.JalleRaComponent, "VKHBQV"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class JalleRaVkhbqvCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// Overriding with an empty body means this calculator applies no deduction and leaves the
		/// result as it arrived.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions options, InterResult result)
		{
		}
	}
}
