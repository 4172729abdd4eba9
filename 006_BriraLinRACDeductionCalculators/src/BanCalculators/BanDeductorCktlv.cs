/*
 * Declares a ban-deduction calculator that adds nothing to BaseDeductionCalculator, so its export
 * metadata alone separates it from the other calculators.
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
    /// Registered as IDeductionCalculator for kBanDeduce with key "CKTLV". NonShared makes the
    /// container create a new instance per import.
    /// </summary>
    [global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kBanDeduce, "CKTLV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDeductorCktlv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
