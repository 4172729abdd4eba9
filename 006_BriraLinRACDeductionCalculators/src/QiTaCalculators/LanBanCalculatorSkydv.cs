/*
 * Registers a LanBan deduction calculator under key SKYDV, created anew for each import, with all
 * behavior inherited from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LanBan, "SKYDV")]
    public class LanBanCalculatorSkydv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
