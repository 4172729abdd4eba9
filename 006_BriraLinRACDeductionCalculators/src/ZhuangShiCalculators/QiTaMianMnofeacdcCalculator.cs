/*
 * Exports a deduction calculator for component type MNOFEACDC that keeps the
 * BaseZhuangShiDeductionCalculator behaviour except for its deduction step, which it empties.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEACDC, "MNOFEACDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofeacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Touches neither i nor o and skips the base version.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
