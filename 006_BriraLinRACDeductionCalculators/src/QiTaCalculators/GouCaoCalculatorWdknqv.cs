/*
 * Registers the GouCao deduction calculator for key "WDKNQV". It widens the inherited deduction
 * components with the results of the inherited GetThroughClip and GetThroughSlot helpers.
 */
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    using BriraLin.RAC.Core;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "WDKNQV")]
    public class GouCaoCalculatorWdknqv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The result order is base components, then GetThroughClip results, then GetThroughSlot
        /// results. Concat keeps duplicates, so an instance returned by more than one call appears
        /// once per call.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return Enumerable.Concat<ModelInstance>(Enumerable.Concat<ModelInstance>(base.GetDeductComponents(i), this.GetThroughClip(i)), this.GetThroughSlot(i)).ToList<ModelInstance>();
        }
    }
}
