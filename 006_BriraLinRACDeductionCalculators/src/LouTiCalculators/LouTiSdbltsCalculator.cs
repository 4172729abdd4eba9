/*
 * Deduction calculator for the "SDBLTS" key that adds no members, so all of its behavior comes
 * from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;


namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
	/// <summary>
	/// NonShared makes MEF create a fresh instance for each import, so no state is shared between
	/// uses.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.STRUCT_FACADE, "SDBLTS")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class LouTiSdbltsCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
		public LouTiSdbltsCalculator()
		{
		}
	}
}
