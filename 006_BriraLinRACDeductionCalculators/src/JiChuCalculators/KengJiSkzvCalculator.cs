/*
 * An empty subclass, so every result comes unchanged from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// NonShared gives each import a fresh instance; the key "SKZV" under Dt_kengji is all that
    /// distinguishes this class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKZV" )]
    public class KengJiSkzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
