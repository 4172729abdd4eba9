/*
 * Declares an empty ban-deduction calculator, so BaseDeductionCalculator supplies all of its
 * behaviour and the attribute below is its only distinguishing feature.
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
    /// Carries key "CKTGLV" under kBanDeduce. Attribute order does not matter here, and NonShared
    /// gives each import a fresh object.
    /// </summary>
    [global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kBanDeduce, "CKTGLV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDeductorCktglv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
