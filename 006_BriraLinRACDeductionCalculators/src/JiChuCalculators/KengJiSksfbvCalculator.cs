/*
 * An empty subclass, so all deduction results come from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// Exported as an IDeductionCalculator for Dt_kengji under the key "SKFBV"; NonShared means
    /// each import gets a new instance.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKFBV" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiSksfbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
