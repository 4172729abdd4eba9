/*
 * Exports the MNOFEKTQV deduction calculator, based on BaseZhuangShiDeductionCalculator with its
 * deduction step replaced.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEKTQV, "MNOFEKTQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofektqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Does nothing with i or o and omits a base call, so this step adds nothing to o.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
