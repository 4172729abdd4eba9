/*
 * Registers a deduction calculator for Qiang key WQ1KYDV. Its only override, GetDeductComponents,
 * returns whatever the base class's GetDefaultDeductComponents produces for the same options.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KydvCalculator

    /// <summary>
    /// QiangWq1KydvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KYDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KydvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Nothing is filtered or added here; the list comes straight from the base default.
            return this.GetDefaultDeductComponents(i);
        }
    }

    #endregion
}
