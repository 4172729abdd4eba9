/*
 * Exports the Ban deduction calculator keyed CKTGV; its empty body leaves every calculation to
 * BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// The key CKTGV, together with ComponentType.Ban and the IDeductionCalculator contract,
    /// defines how this class is exported.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CKTGV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDeductorCktgv : BaseDeductionCalculator, IDeductionCalculator
    {      
    }
}
