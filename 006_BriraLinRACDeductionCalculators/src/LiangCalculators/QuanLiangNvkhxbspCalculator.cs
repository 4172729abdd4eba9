/*
 * Exported as an IDeductionCalculator for ComponentType.QuanLiang under the key "NVKHXBSP", with
 * NonShared creation giving each import a separate instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "NVKHXBSP")]
	public class QuanLiangNvkhxbspCalculator : LiangDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// Only forwards to the base implementation, so changes to this deduction belong in
		/// LiangDeductionCalculator.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
		    base.DedcutCompoent(i, o);
		}
	}
}
