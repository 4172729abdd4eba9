/*
 * Adds no members of its own, so every deduction it makes is inherited from
 * BaseDeductionCalculator; it differs only by key SASBDC.
 */
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators {
    /// <summary>
    /// NonShared makes MEF create a new instance for each import, so instance state never crosses
    /// callers.
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator), (BriraLin.RAC.Core.DB.Component.Types.ComponentType)50009, "SASBDC")]
    public class KengJiSasbdcCalculator : BaseDeductionCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator {
    }
}
