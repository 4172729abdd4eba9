/*
 * Exported as an IDeductionCalculator for ComponentType.DaJiKeng under the key "HKDJV", with a new
 * instance created for each import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

//138 大基坑——混凝土垫层(三维体)实体基础扣减量计算
namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.DaJiKeng, "HKDJV")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class DaJiKengHkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// The body is empty, so calling it leaves o unchanged.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {

        }
	}
}
