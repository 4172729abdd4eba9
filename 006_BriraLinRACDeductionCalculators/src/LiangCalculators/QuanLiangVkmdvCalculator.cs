/*
 * Exported as an IDeductionCalculator for ComponentType.QuanLiang under the key "VKMDV"; NonShared
 * creation yields a new instance for every import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.AttrName;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "VKMDV")]
	public class QuanLiangVkmdvCalculator : LiangDeductionCalculator, IDeductionCalculator
	{
	    /// <summary>
	    /// Calls straight through to LiangDeductionCalculator, passing on the same options and
	    /// result object.
	    /// </summary>
	    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
	    {
	        base.DedcutCompoent(i, o);
	    }
	}
}
