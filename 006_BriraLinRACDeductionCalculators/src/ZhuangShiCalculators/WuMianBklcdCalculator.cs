/*
 * Registers a WuMian deduction calculator under key BKLCD that declares no members, so all its
 * behavior is inherited from BaseDeductionCalculator.
 */
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
	using BriraLin.RAC.Core.Calculate.PropertyAdapter;
	using BriraLin.RAC.Core.DB.Component.Types;
	using BriraLin.RAC.Core.DB.Property;
	using System.ComponentModel.Composition;

	/// <summary>
	/// With NonShared, MEF hands each import its own instance.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.WuMian, "BKLCD")]
	public class WuMianBklcdCalculator : BaseDeductionCalculator, IDeductionCalculator
	{

	}
}
