/*
 * Exports, under ComponentType.RST and the key "NSKYXV", a BaseDeductionCalculator subclass whose
 * only change is that it supplies no deduct components.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RST, "NSKYXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNskyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Returns null rather than an empty list, so any code that reads this result has to handle
        /// null.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return null;
        }
    }
}
