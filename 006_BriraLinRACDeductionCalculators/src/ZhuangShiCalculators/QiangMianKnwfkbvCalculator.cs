using BriraLin.RAC.Core.DB.Component.Instances;

using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面算量:粉刷面积=面层公差面积
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KNWFKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
