/*
 * Declares a ban-deduction calculator that adds nothing to BaseDeductionCalculator, so it inherits
 * all of its behaviour and is identified only by its export metadata.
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
    /// Marked with key "CKZV" under kBanDeduce. NonShared means every MEF import gets a separately
    /// created instance.
    /// </summary>
    [global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kBanDeduce, "CKZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDeductorCkzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
