/*
 * Declares no members, so all deduction behaviour comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported for Dt_kengji with key "SKDGM"; with NonShared, each import is handed its own
    /// instance.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKDGM" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiSkdgmCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
