/*
 * Supplies a Qiang deduction calculator keyed "NVKTYXV" that overrides only GetDeductComponents,
 * which returns null whatever options it gets.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKTYXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvktyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Enumerating this value without a null check throws NullReferenceException, so
            // callers must guard it.
            return null;
        }
    }
}
