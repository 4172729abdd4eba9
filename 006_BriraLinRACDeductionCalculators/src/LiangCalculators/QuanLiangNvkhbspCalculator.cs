/*
 * Exported as an IDeductionCalculator for ComponentType.QuanLiang under the key "NVKHBSP";
 * NonShared creation means each import gets its own instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "NVKHBSP")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class QuanLiangNvkhbspCalculator : LiangDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// Adds nothing of its own; the result in o is whatever LiangDeductionCalculator writes.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
            base.DedcutCompoent(i, o);
		}
	}
}
