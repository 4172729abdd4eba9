using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// 现浇部分墙体抵扣计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NQKFBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNqkfbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
