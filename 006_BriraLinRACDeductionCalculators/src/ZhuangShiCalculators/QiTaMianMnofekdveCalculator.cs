/*
 * Exports the MNOFEKDVE deduction calculator, a BaseZhuangShiDeductionCalculator subclass whose
 * only change is an empty deduction step.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEKDVE, "MNOFEKDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Neither option i nor result o is used, and the base step is bypassed.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
