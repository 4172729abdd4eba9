/*
 * Exports the Ban deduction calculator keyed CKCLV; it declares nothing itself and inherits its
 * calculation from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// The attribute pairs the IDeductionCalculator contract with ComponentType.Ban and the key
    /// CKCLV, which together identify this export.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CKCLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDeductorCkclv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
