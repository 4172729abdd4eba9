/*
 * Registers the "NVKXBV" calculator for ComponentType.Qiang with NonShared creation. Only the
 * choice of instances to deduct is overridden, and the deduction itself is inherited from
 * BaseDeductionCalculator.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.Framework;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Rules;
namespace BriraLin.RAC.DeductionCalculators.QiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKXBV")]
    public class QiangNvkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator {
        /// <summary>
        /// The list comes from DeductionUtil.GetNvkxbvDeductInstance for i.Component and is
        /// returned without changes.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            var hostInstance = i.Component;
            return DeductionUtil.GetNvkxbvDeductInstance(hostInstance);
        }
    }
}
