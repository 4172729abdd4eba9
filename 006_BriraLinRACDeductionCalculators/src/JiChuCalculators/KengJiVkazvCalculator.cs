/*
 * Holds no code of its own; all calculation comes from BaseDeductionCalculator, and the class
 * exists to carry the VKAZV export key.
 */
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators {
    /// <summary>
    /// With NonShared, MEF builds a separate instance per import instead of reusing one shared
    /// object.
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator), (BriraLin.RAC.Core.DB.Component.Types.ComponentType)50009, "VKAZV")]
    public class KengJiVkazvCalculator : BaseDeductionCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator {
    }
}
