using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// 砼墙抵扣计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NQKZHV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNqkzhvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
