/*
 * Declares nothing itself, so all deduction logic is that of BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported for Dt_kengji with key "TKBDV"; with NonShared, each import receives its own
    /// instance.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"TKBDV" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiTkbdvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
