using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
	/// <summary>
	/// Registered for the JalleRaComponent category under "VKSRLV", and created anew for each
	/// import because of NonShared.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.JalleRaComponent, "VKSRLV"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class JalleRaVksrlvCalculator : BaseZhuDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// This override is empty, so this key never runs the base deduction.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions options, InterResult result)
		{

		}
	}
}
