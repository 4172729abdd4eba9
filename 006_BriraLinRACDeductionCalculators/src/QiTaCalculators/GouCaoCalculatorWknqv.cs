/*
 * Exports a GouCao deduction calculator keyed "WKNQV" that MEF creates anew for each import. Its
 * single override passes straight through to BaseDeductionCalculator.
 */
using System.Collections.Generic;

using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.GouCao, "WKNQV")]
    public class GouCaoCalculatorWknqv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Forwards the options to the base method and returns its result untouched, so the
        /// selection of components to deduct is the same as in the base class.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return base.GetDeductComponents(i);
        }
    }
}
