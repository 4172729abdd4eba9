/*
 * Declares a ban-deduction calculator with an empty body, so all of its behaviour comes from
 * BaseDeductionCalculator and only its export metadata sets it apart.
 */
namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.DeductionCalculators;

    /// <summary>
    /// Exported with key "CKBV" under kBanDeduce. NonShared makes MEF build a new instance for each
    /// import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kBanDeduce, "CKBV")]
    public class BanDeductorCkbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
