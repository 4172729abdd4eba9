/*
 * Declares nothing itself, so its behaviour is entirely inherited from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported for Dt_kengji with key "SKNQV"; NonShared gives each import a separate new
    /// instance.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKNQV" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiSknqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
