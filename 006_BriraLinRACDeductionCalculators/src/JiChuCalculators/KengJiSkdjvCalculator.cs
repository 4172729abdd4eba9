/*
 * An empty subclass, so every result comes from BaseDeductionCalculator unchanged.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported as an IDeductionCalculator for Dt_kengji with key "SKDJV"; NonShared creates a new
    /// instance for each import.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKDJV" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiSkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
