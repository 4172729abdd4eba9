/*
 * Exported as "WFEKSXV", declaring nothing itself. It runs entirely on BaseDeductionCalculator's
 * behaviour, and NonShared creates a separate instance per import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MRRNMC, "WFEKSXV")]
    public class QiangMianWfeksxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
