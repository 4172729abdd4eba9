/*
 * Exports a calculator for the TiPengCeiling component type under key "Sm" whose Calculate returns
 * null, giving callers no intermediate result.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using Types = BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.TianPengCalculators
{
	[ComponentExport(typeof(IInitializationCalculator), Types.ComponentType.TiPengCeiling, "Sm")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TianPengSmCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			// The options are never read, so null is the result every time.
			return null;
		}
	}
}
