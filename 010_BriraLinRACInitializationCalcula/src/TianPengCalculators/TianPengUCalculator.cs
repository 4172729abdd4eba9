/*
 * Exports a calculator for the TiPengCeiling component type under key "U" whose Calculate returns
 * null, so callers get no intermediate result.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using Types = BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.TianPengCalculators
{
	[ComponentExport(typeof(IInitializationCalculator), Types.ComponentType.TiPengCeiling, "U")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TianPengUCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			// Null comes back whatever the options are, even when c is null.
			return null;
		}
	}
}
