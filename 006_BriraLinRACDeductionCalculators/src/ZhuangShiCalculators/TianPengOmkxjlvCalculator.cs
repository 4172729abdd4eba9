/*
 * Makes the inherited BaseZhuangShiDeductionCalculator logic available as the IDeductionCalculator
 * export for ZhuangShiDianQi key "OMKXJLV".
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Each import gets a distinct instance because the creation policy is NonShared.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShiDianQi, "OMKXJLV")]
    public class TianPengOmkxjlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
