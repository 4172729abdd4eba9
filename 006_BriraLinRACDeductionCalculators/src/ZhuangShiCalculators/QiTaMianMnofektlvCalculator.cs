/*
 * Exports the MNOFEKTLV deduction calculator with no overrides, so, unlike most ZhuangShi siblings
 * here that empty the deduction step, it keeps BaseZhuangShiDeductionCalculator's own deduction.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEKTLV, "MNOFEKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofektlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        
    }
}
