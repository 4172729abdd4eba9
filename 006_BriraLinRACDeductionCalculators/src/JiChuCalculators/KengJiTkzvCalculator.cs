/*
 * An empty subclass, so all of its results come from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// NonShared gives each import a fresh instance; the key "TKZV" under Dt_kengji is its only
    /// difference from the base class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator),ComponentType.Dt_kengji,"TKZV" )]
    public class KengJiTkzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
