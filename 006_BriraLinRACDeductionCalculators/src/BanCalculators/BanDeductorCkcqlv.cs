/*
 * Exports the Ban deduction calculator keyed CKCQLV, adding nothing to what
 * BaseDeductionCalculator provides.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// CKCQLV is the key this export is found by; the class body is empty like its siblings'.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CKCQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDeductorCkcqlv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
