/*
 * Adds no members of its own, so every deduction result comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// NonShared gives each import a fresh instance; the export key "SKAZV" under Dt_kengji is all
    /// that sets this class apart.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"SKAZV" )]
    public class KengJiSkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
