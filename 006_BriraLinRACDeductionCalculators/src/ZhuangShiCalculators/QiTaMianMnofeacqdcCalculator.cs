/*
 * Exports the MNOFEACQDC deduction calculator; apart from an empty deduction step it runs the
 * logic inherited from BaseZhuangShiDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEACQDC, "MNOFEACQDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofeacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The base implementation is not invoked, so nothing reaches o from this step.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
