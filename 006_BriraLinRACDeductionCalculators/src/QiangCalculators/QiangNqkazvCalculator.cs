using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// 砼墙抵扣计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NQKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNqkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
