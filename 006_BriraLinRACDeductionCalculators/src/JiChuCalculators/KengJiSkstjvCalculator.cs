/*
 * Declares no members, so every result is produced by BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported as an IDeductionCalculator for Dt_kengji with key "SKTJV"; NonShared hands each
    /// import its own instance.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKTJV" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiSkstjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
