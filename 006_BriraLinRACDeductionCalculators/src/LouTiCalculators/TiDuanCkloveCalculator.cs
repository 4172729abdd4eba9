/*
 * Deduction calculator for the "CKLOVE" key that adds no members, so all of its behavior comes
 * from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;


namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
	/// <summary>
	/// Exported under ComponentType.CKQV rather than STRUCT_FACADE, and NonShared gives each import
	/// a fresh instance.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.CKQV, "CKLOVE")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TiDuanCkloveCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
		public TiDuanCkloveCalculator()
		{
		}
	}
}
