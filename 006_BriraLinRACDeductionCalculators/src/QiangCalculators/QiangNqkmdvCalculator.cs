using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// 墙模抵扣计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NQKMDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNqkmdvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
