/*
 * Exports the Ban deduction calculator keyed CKSXV, with no members beyond those of
 * BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// CKSXV identifies this export among the Ban calculators, which otherwise have identical,
    /// empty bodies.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CKSXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDeductorCksxv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
