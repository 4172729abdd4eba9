/*
 * Exports the Ban deduction calculator keyed CKLTV, leaving all calculation to
 * BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// Each import receives a fresh instance; CKLTV is the key that selects this calculator.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CKLTV")]
    public class BanDeductorCkltv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
