/*
 * Exported as an IDeductionCalculator for ComponentType.QuanLiang under the key "WVKHBSP", and
 * created fresh for every import because of the NonShared policy.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.AttrName;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "WVKHBSP")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class QuanLiangWvkhbspCalculator : LiangDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// Keeps the base deduction unchanged: i and o pass through to LiangDeductionCalculator
		/// exactly as received.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            base.DedcutCompoent(i, o);
        }
	}
}
