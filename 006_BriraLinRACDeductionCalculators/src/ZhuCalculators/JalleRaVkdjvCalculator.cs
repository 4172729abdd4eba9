using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
	/// <summary>
	/// Registered under "VKDJV" for JalleRaComponent. It declares no members, so every step comes
	/// from BaseDeductionCalculator unchanged.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.JalleRaComponent, "VKDJV"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class JalleRaVkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
	}
}
