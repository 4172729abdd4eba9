/*
 * Exports the Ban deduction calculator keyed CKWCQV, which defines nothing beyond
 * BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// NonShared yields one instance per import, and CKWCQV marks which Ban component it serves.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CKWCQV")]
    public class BanDeductorCkwcqv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
