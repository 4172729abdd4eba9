/*
 * Exports a calculator for the TiPengCeiling component type under key "B" whose Calculate returns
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
	/// <summary>
	/// NonShared policy gives each MEF import its own new instance.
	/// </summary>
	[ComponentExport(typeof(IInitializationCalculator), Types.ComponentType.TiPengCeiling, "B")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TianPengBCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			return null;
		}
	}
}
