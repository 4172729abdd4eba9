/*
 * Registers a non-shared deduction calculator under the TiJiao type and key "MNTFKCVE" that adds
 * nothing to its inherited BaseZhuangShiDeductionCalculator behaviour.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiJiao, "MNTFKCVE"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfkcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
