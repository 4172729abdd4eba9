/*
 * Declares a ban-deduction calculator with no members of its own, so it inherits every behaviour
 * from BaseDeductionCalculator and differs only in its export key.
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
    /// Tagged with kBanDeduce and key "CKLBV". NonShared means each MEF import receives its own
    /// instance, not a shared one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kBanDeduce, "CKLBV")]
    public class BanDeductorCklbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
