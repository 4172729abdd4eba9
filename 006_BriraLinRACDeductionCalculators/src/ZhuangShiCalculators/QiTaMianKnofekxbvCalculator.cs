using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 其他面扣板缝
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianKnofek, "KNOFEKXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofekxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
