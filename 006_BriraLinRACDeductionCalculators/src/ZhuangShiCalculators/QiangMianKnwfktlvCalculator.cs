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
    /// 墙面
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KNWFKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
