/*
 * Declares an empty ban-deduction calculator, so every behaviour comes from
 * BaseDeductionCalculator and only the key string in its export sets it apart.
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
    /// Exports the class for kBanDeduce with key "CKXBV". NonShared makes MEF construct a new
    /// instance on each import.
    /// </summary>
    [global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kBanDeduce, "CKXBV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDeductorCkxbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
