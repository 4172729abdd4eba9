/*
 * Registers a ban deduction calculator under the key TKLOVE, created anew for each import, that
 * overrides component selection but still hands back the base class's list.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    ///【扣减构件】： 扣减面层，板钢筋外延单元
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "TKLOVE")]
    public class BanDeductorTklove : BaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members

        /// <summary>
        /// The returned list comes straight from the base implementation, so
        /// BaseDeductionCalculator alone decides which instances get deducted here.
        /// </summary>
        public override IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            var res = base.GetDeductComponents(i);

            return base.GetDeductComponents(i);
        }
        #endregion
    }
}
