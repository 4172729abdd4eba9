/*
 * Declares nothing itself, so all deduction logic is inherited from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported as an IDeductionCalculator for Dt_kengji with key "SKBDV"; NonShared gives each
    /// import a new instance.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKBDV" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiSkbdvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
