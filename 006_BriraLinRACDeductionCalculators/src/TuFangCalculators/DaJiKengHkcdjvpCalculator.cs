/*
 * Exported as an IDeductionCalculator for ComponentType.DaJiKeng under the key "HKCDJVP", with a
 * new instance created for each import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

//137 大基坑——混凝土垫层(平Box)实体基础扣减量计算
namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.DaJiKeng, "HKCDJVP")]
	public class DaJiKengHkcdjvpCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// The body is empty, so calling it leaves o unchanged.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {

        }
	}
}
