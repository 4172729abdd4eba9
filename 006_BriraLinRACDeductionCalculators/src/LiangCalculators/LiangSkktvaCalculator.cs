/*
 * Exported as the SK deduction calculator for key SKKTVA on top of BaseDeductionCalculator, with a
 * new instance per import; only the component lookup is changed.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SK, "SKKTVA")]
    public class LiangSkktvaCalculator : BaseDeductionCalculator, IDeductionCalculator {
        /// <summary>
        /// Returning a new empty list on each call means no related component is ever offered for
        /// deduction.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            return new List<ModelInstance>();
        }
    }
}
