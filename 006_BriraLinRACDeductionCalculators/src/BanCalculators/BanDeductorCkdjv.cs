/*
 * Exports the Ban deduction calculator keyed CKDJV, whose behaviour comes wholly from
 * BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// NonShared means MEF creates a new instance per import; CKDJV ties this class to its Ban
    /// component.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CKDJV")]
    public class BanDeductorCkdjv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
