/*
 * Supplies a Qiang deduction calculator keyed "NVKXTNQV" whose GetDeductComponents returns null
 * for any options.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKXTNQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvkxtnqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return null;
        }

        /// <summary>
        /// Accepts every instance, null included, because it never reads its argument.
        /// </summary>
        private bool CheckSample(ModelInstance i)
        {
            // No material or density check happens here, unlike calculators that call
            // CalculatorCommon.CheckDensity.
            return true;
        }
    }
}
