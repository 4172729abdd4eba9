/*
 * Adds no members, so its deduction behaviour is entirely inherited from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported as an IDeductionCalculator for Dt_kengji with key "TKAZV"; NonShared creates a new
    /// instance for each import.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"TKAZV" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiTkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
