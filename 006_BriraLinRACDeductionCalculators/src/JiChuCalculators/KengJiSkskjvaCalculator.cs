/*
 * Adds no members, so its deduction logic is exactly that of BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported for Dt_kengji with key "SKKJVA"; NonShared creates a separate instance for each
    /// import.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKKJVA" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiSkskjvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
