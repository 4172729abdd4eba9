/*
 * Registers a ban deduction calculator under the key TKBDV, created anew for each import, whose
 * deduction step is overridden with an empty body.
 */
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
    ///【扣减构件】： 扣减(基础)底板钢筋体积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "TKBDV")]
    public class BanDeductorTkbdv : BaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members

        /// <summary>
        /// Does nothing with the options or the intermediate result, so the base deduction logic is
        /// not run for this key.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
        #endregion
    }
}
