/*
 * Registers a LanBan deduction calculator under key VKZV, created anew for each import; it
 * declares no members, so all of its behavior comes from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LanBan, "VKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanBanCalculatorVkzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
