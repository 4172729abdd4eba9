using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// 现浇雨蓬过梁构件抵扣算法 类型 QiangNQKDGM
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NQKDGM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNqkdgmCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
