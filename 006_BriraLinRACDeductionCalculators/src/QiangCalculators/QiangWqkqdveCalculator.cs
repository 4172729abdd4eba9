/*
 * Supplies the Q_Qiang calculator for key WQKQDVE as a non-shared MEF part on
 * BaseDeductionCalculator; the body of its documented override makes one CalculatePropertyValue
 * call on the result o.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// 砌块墙			
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Q_Qiang, "WQKQDVE")]
    public class QiangWqkqdveCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 砌块墙
		/// </summary>
		/// <param name="i">输入</param>
		/// <param name="o">输出</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
			// Uses the same 建筑面积 and 墙体积 literals as WQAAZQS and WQKZHV; each class holds its own
			// copy, so editing them here leaves those keys unchanged.
			CalculatePropertyValue(o, "建筑面积", "墙体积");
        }
    }
}
