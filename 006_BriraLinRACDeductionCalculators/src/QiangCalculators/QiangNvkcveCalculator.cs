/*
 * Registers a deduction calculator under IDeductionCalculator for ComponentType.Qiang with key
 * "NVKCVE". NonShared creation gives each import its own instance, and everything except
 * DedcutCompoent comes from BaseDeductionCalculator.
 */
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKCVE")]
    public class QiangNvkcveCalculator : BaseDeductionCalculator, IDeductionCalculator {
        /// <summary>
        /// This override only casts i.Component to Instance, which yields null for other types, and
        /// it writes no value to the component or to o.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
            Instance instance = i.Component as Instance;
        }

    }
}
