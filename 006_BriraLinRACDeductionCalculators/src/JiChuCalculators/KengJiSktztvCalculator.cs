/*
 * An empty subclass, so all deduction behaviour is inherited from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported for Dt_kengji with key "SKTZTV"; NonShared means a new instance is created for each
    /// import.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKTZTV" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiSktztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
