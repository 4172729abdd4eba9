/*
 * Declares a ban-deduction calculator that has no members, so it inherits all of its work from
 * BaseDeductionCalculator and differs only in its export attribute.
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
    /// Keyed "CKTQV" under kBanDeduce. NonShared keeps instances unshared, so each importer gets
    /// its own new object.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kBanDeduce, "CKTQV")]
    public class BanDeductorCktqv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
