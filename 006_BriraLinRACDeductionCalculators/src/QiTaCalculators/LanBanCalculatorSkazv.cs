/*
 * Registers a LanBan deduction calculator under key SKAZV, created anew for each import, with all
 * behavior inherited from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LanBan, "SKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanBanCalculatorSkazv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
