/*
 * Declares no members, so all deduction logic comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported for Dt_kengji with key "SKZMH"; NonShared gives each import its own new instance.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKZMH" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiSkzmhCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
