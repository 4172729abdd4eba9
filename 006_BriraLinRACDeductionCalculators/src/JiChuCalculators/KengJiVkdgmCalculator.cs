/*
 * Declares no members, so it computes exactly as BaseDeductionCalculator does; only its VKDGM
 * export key distinguishes it here.
 */
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators {
    /// <summary>
    /// NonShared means MEF hands out a fresh instance on every import rather than a single shared
    /// one.
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator), (BriraLin.RAC.Core.DB.Component.Types.ComponentType)50009, "VKDGM")]
    public class KengJiVkdgmCalculator : BaseDeductionCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator {
    }
}
