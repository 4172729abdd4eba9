/*
 * Exports the Ban deduction calculator keyed CKGZV, an empty subclass relying entirely on
 * BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// The key CKGZV, paired with ComponentType.Ban, is the only distinguishing data this class
    /// carries.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDeductorCkgzv : BaseDeductionCalculator, IDeductionCalculator
    {      
    }
}
