/*
 * Declares no members, so this JalleRaComponent calculator takes every step from
 * BaseDeductionCalculator as it stands.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
	/// <summary>
	/// Exported under the key "VKBV"; NonShared has MEF create a new instance for each import.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.JalleRaComponent, "VKBV"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class JalleRaVkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
	}
}
