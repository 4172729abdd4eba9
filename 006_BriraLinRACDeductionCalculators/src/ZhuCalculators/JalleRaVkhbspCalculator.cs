using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
	/// <summary>
	/// Registered for the JalleRaComponent category under "VKHBSP", with a new instance created
	/// for every import because of NonShared.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.JalleRaComponent, "VKHBSP"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class JalleRaVkhbspCalculator : BaseZhuDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// The empty override replaces the base behaviour, so no deduction is made for this key.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions options, InterResult result)
		{

		}
	}
}
