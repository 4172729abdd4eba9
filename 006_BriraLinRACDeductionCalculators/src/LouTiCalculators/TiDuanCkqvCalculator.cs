/*
 * Deduction calculator for the "CKQV" key that adds no members, so all of its behavior comes from
 * BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;


namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
	/// <summary>
	/// The component type and the key are both CKQV, and NonShared gives each import a fresh
	/// instance.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.CKQV, "CKQV")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TiDuanCkqvCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
		public TiDuanCkqvCalculator()
		{
		}
	}
}
