/*
 * Adds nothing of its own, so its calculations are those of BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported as an IDeductionCalculator for Dt_kengji with key "SKWQV"; NonShared gives each
    /// import a fresh instance.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKWQV" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiSkwqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
