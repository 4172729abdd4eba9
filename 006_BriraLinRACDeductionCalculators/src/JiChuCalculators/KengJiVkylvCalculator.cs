/*
 * Adds nothing to BaseDeductionCalculator, so it computes like the base; only its export key VKYLV
 * distinguishes it.
 */
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators {
    /// <summary>
    /// Exports it as an IDeductionCalculator for component type 50009, selectable by the key VKYLV.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator), (BriraLin.RAC.Core.DB.Component.Types.ComponentType)50009, "VKYLV")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class KengJiVkylvCalculator : BaseDeductionCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator {
    }
}
