/*
 * Exports the Ban deduction calculator keyed CKCGLV, with no overrides, so BaseDeductionCalculator
 * performs the work.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// Each import receives a separate instance, and the key CKCGLV is the sole difference from the
    /// other Ban calculators.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CKCGLV")]
    public class BanDeductorCkcglv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
