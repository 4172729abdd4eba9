using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
	/// <summary>
	/// Registered for the JalleRaComponent category under "VKHXBSP". NonShared means MEF builds a
	/// fresh instance for each import.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.JalleRaComponent, "VKHXBSP"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class JalleRaVkhxbspCalculator : BaseZhuDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// With an empty body, the result passed in is left unchanged and nothing is deducted.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions options, InterResult result)
		{

		}
	}
}
