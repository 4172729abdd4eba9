/*
 * Registers a wall-hole deduction calculator under the key "KWWFACDC". It adds no members, so all
 * of its behaviour is inherited from BaseZhuangShiDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALLHOLE, "KWWFACDC")]
    public class QiangMianKwwfacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
