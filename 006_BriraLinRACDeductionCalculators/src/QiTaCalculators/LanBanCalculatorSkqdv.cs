/*
 * Registers a LanBan deduction calculator under key SKQDV, created anew for each import; its
 * single override keeps the inherited deduction step unchanged.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LanBan, "SKQDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanBanCalculatorSkqdv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Only forwards both arguments to the base method, so the deduction written into the
        /// result matches BaseDeductionCalculator's.
        /// </summary>
        public override void DedcutCompoent(BriraLin.RAC.Core.Calculate.PropertyAdapter.CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            base.DedcutCompoent(i, o);
        }
    }
}
