/*
 * Registers the "NVKQLV" calculator for ComponentType.Qiang with NonShared creation. Only
 * GetDeductComponents is overridden, so the deduction step itself is the one from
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKQLV")]
    public class QiangNvkqlvCalculator : BaseDeductionCalculator, IDeductionCalculator {

        /// <summary>
        /// The instances to deduct come entirely from DeductionUtil.GetNvkqlvDeductInstance for
        /// i.Component, with no filtering here.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {

            var hostInstance = i.Component;

            return DeductionUtil.GetNvkqlvDeductInstance(hostInstance);
        }

    }
}
