/*
 * Registers a LanBan deduction calculator under key VKGZV, created anew for each import, with all
 * behavior inherited from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LanBan, "VKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanBanCalculatorVkgzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
