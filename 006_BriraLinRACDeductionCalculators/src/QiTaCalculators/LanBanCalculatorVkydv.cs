/*
 * Registers a LanBan deduction calculator under key VKYDV, created anew for each import, with all
 * behavior inherited from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LanBan, "VKYDV")]
    public class LanBanCalculatorVkydv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
