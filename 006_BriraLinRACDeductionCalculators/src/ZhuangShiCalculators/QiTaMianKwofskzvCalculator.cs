/*
 * Registers a QiTaMian calculator whose override only delegates to
 * BaseZhuangShiDeductionCalculator, so its deduction equals the base one; instances are not shared
 * between imports.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.QiTaMian, "KWOFSKZV")]
    public class QiTaMianKwofskzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Applies no filtering and performs no layer work before the base call.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            base.DedcutCompoent(i, o);
        }
    }
}
