/*
 * An empty subclass of BaseDeductionCalculator whose whole behavior is inherited; its attributes
 * set it apart under the key VKBDV.
 */
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators {
    /// <summary>
    /// NonShared gives each importer its own fresh instance, keeping any per-instance base state
    /// separate.
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator), (BriraLin.RAC.Core.DB.Component.Types.ComponentType)50009, "VKBDV")]
    public class KengJiVkbdvCalculator : BaseDeductionCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator {
    }
}
