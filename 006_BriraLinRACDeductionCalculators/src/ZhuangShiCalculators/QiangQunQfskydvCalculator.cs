/*
 * Registers a deduction calculator for QiangQun key QFSKYDV whose only change to
 * BaseDeductionCalculator is that it reports no deducting components.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF create a fresh instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "QFSKYDV")]
    public class QiangQunQfskydvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Returns null rather than an empty list, whatever the options hold.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return null;
        }
    }
}
