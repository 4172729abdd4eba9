/*
 * Exports the MNOFEKCVE deduction calculator on top of BaseZhuangShiDeductionCalculator,
 * overriding only the deduction step.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// A new instance is made per import because of the NonShared policy.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEKCVE, "MNOFEKCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Empty body, so o is returned untouched.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
