/*
 * Declares a ban-deduction calculator with an empty body, so it gets all of its behaviour from
 * BaseDeductionCalculator and is told apart only by its key.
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
    /// Exported under kBanDeduce with key "CKTQLV". With NonShared, MEF creates a separate instance
    /// for every import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kBanDeduce, "CKTQLV")]
    public class BanDeductorCktqlv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
