/*
 * Exports the Ban deduction calculator keyed CKAZV, which relies entirely on
 * BaseDeductionCalculator for its behaviour.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// CKAZV is the lookup key; changing it changes which Ban component this calculator answers
    /// for.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDeductorCkazv : BaseDeductionCalculator,IDeductionCalculator
    {
    }
}
