/*
 * Registers the GouCao deduction calculator for key "WDKTZV". It widens the inherited deduction
 * components by appending the instances returned by the inherited GetThroughSlot helper.
 */
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "WDKTZV")]
    public class GouCaoCalculatorWdktzv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The base components come first, followed by the GetThroughSlot results. Concat does not
        /// remove duplicates, so an instance returned by both calls appears twice.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return Enumerable.Concat<ModelInstance>(base.GetDeductComponents(i), this.GetThroughSlot(i)).ToList<ModelInstance>();
        }
    }
}
