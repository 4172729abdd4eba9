/*
 * Adds no members of its own, so all deduction logic is that of BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// NonShared gives each import a fresh instance; the key "SKLV" under Dt_kengji is its only
    /// distinguishing trait.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKLV" )]
    public class KengJiSklvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
