/*
 * Registers a LanBan deduction calculator under key SKNQV, created anew for each import; its
 * single override keeps the inherited component selection unchanged.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LanBan, "SKNQV")]
    public class LanBanCalculatorSknqv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Only forwards to the base method, so the components to deduct are exactly those
        /// BaseDeductionCalculator picks for these options.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(BriraLin.RAC.Core.Calculate.PropertyAdapter.CalculatorOptions i)
        {
            return base.GetDeductComponents(i);
        }
    }
}
