/*
 * Registers a wall-hole deduction calculator under the key "KWWFKBV". It adds no members and
 * derives from BaseDeductionCalculator, so that general base supplies all of its behaviour.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALLHOLE, "KWWFKBV")]
    public class QiangMianKwwfkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
