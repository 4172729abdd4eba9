/*
 * Registers a non-shared deduction calculator under the TiJiao type and key "MNTFKQDVE" that adds
 * nothing to its inherited BaseZhuangShiDeductionCalculator behaviour.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiJiao, "MNTFKQDVE"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
