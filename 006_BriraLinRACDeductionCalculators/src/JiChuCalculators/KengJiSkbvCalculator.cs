/*
 * Adds no members, so its calculations are exactly those of BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported as an IDeductionCalculator for Dt_kengji with key "SKBV"; NonShared means a new
    /// instance for each import.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKBV" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiSkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
