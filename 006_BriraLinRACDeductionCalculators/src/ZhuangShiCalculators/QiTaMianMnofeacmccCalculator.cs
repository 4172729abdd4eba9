/*
 * Exports the MNOFEACMCC deduction calculator, inheriting BaseZhuangShiDeductionCalculator and
 * replacing its deduction step with an empty override.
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
    /// With CreationPolicy.NonShared, MEF hands each importer its own new instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEACMCC, "MNOFEACMCC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofeacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Leaves o as it was received.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
